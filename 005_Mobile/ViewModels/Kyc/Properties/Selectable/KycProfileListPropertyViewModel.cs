using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Mobile.ViewModels.Controls.ListOption;

namespace Mobile.ViewModels.Kyc.Properties.Selectable
{
    /// <summary>
    /// A question answered by picking one of its options; nothing is picked at first.
    /// </summary>
    public class KycProfileListPropertyViewModel : KycProfilePropertyViewModelBase<IListOptionViewModel>, IKycProfileListPropertyViewModel
    {
        public KycProfileListPropertyViewModel(string title, IEnumerable<string> options)
            : base(title, true)
        {
            Options = options.Select(o => new ListOptionViewModelWithValue<string>(o, o)).ToArray();
        }

        public TitleStyle TitleStyle => Value == null ? TitleStyle.Accent : TitleStyle.Default;

        public IEnumerable Options { get; }

        public object Selected
        {
            get => Value;
            set
            {
                if (value is IListOptionViewModel option)
                {
                    Value = option;
                }
            }
        }

        protected override bool IsEmpty => Value == null;

        protected override void OnValueChanged()
        {
            RaisePropertyChanged(nameof(Selected));
            RaisePropertyChanged(nameof(TitleStyle));
        }
    }
}
