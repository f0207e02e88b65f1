using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Mobile.ViewModels.Controls.ListOption;

namespace Mobile.ViewModels.Kyc.Properties.Selectable
{
    /// <summary>
    /// A question answered by picking one of its options. Until one is picked the list shows a disabled prompt,
    /// as the combo box opens only with an item selected.
    /// </summary>
    public class KycProfileListPropertyViewModel : KycProfilePropertyViewModelBase<IListOptionViewModel>, IKycProfileListPropertyViewModel
    {
        private readonly IListOptionViewModel _prompt = new ListOptionViewModelWithValue<string>(null, "Select", true);
        private readonly IListOptionViewModel[] _answers;

        public KycProfileListPropertyViewModel(string title, IEnumerable<string> options)
            : base(title, true)
        {
            _answers = options.Select(o => (IListOptionViewModel)new ListOptionViewModelWithValue<string>(o, o)).ToArray();
            Options = _answers.Prepend(_prompt).ToArray();
        }

        public TitleStyle TitleStyle => Value == null ? TitleStyle.Accent : TitleStyle.Default;

        public IEnumerable Options { get; }

        /// <summary>The answers, without the prompt.</summary>
        public IReadOnlyList<IListOptionViewModel> Answers => _answers;

        public object Selected
        {
            get => Value ?? _prompt;
            set
            {
                if (value is IListOptionViewModel option && option != _prompt)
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
