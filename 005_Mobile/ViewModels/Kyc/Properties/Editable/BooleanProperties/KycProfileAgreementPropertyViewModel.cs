using System.Collections.Generic;
using Mobile.ViewModels.Controls.Hyperlink;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Kyc.Properties.Editable.BooleanProperties
{
    /// <summary>
    /// An agreement the user has to accept, with links to the documents it names.
    /// </summary>
    public class KycProfileAgreementPropertyViewModel : KycProfileBooleanPropertyViewModel, IKycProfileAgreementPropertyViewModel
    {
        public KycProfileAgreementPropertyViewModel(string title, IEnumerable<IHyperlinkViewModel> hyperlinks)
            : base(title, true)
        {
            Hyperlinks = new UIThreadCollection<IHyperlinkViewModel>(hyperlinks);
        }

        public UIThreadCollection<IHyperlinkViewModel> Hyperlinks { get; }
    }
}
