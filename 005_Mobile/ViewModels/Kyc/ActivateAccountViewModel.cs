using System;
using System.Linq;
using Common.Domain.CId.ProfileManagement;
using Common.Domain.Connection;
using Core.Container.Attributes;
using Core.Framework.Extension.System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.Hyperlink;
using Mobile.ViewModels.Kyc.Properties.Editable.BooleanProperties;
using Mobile.ViewModels.Kyc.Properties.Editable.DateTimeProperties;
using Mobile.ViewModels.Kyc.Properties.Editable.StringProperties;
using Mobile.ViewModels.Kyc.Properties.Selectable;
using Mobile.ViewModels.Kyc.Sections;
using Mobile.ViewModels.Kyc.Sections.Final;
using Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload;
using Mobile.ViewModels.Kyc.Sections.Questionnaire;
using Mobile.ViewModels.Services.Navigation;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Kyc
{
    /// <summary>
    /// Profile management for a live account: personal details, questionnaire, then documents and agreements;
    /// the button continues to the next open section and activates the account once all are complete.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(ActivateAccountViewModel))]
    public class ActivateAccountViewModel : ViewModelBase, INavigatableViewModel
    {
        private static readonly Color ContinueColor = Color.FromArgb(255, 0x8E, 0x8E, 0x93);
        private static readonly Color ActivateColor = Color.FromArgb(255, 0x34, 0xC7, 0x59);

        private readonly INavigationService _navigationService;
        private readonly IKycProfileRepository _kycProfileRepository;
        private readonly EditableKycSectionViewModel _details;
        private readonly EditableKycSectionViewModel _questionnaire;
        private readonly FinalSectionViewModel _final;
        private readonly KycProfileListPropertyViewModel _experience;

        public ActivateAccountViewModel(INavigationService navigationService, ICIdLoggedInUserService loggedInUserService,
                                        IKycDocumentSource documentSource = null, IKycProfileRepository kycProfileRepository = null)
        {
            _navigationService = navigationService;
            _kycProfileRepository = kycProfileRepository;
            var email = new KycProfileStringPropertyViewModel("E-mail", StringPropertyKind.Email) { Value = loggedInUserService.LoggedInUser?.Email };
            _details = new EditableKycSectionViewModel(1, "Personal details", new object[]
            {
                new KycProfileStringPropertyViewModel("First name", StringPropertyKind.Free),
                new KycProfileStringPropertyViewModel("Last name", StringPropertyKind.Free),
                new KycProfileDatePropertyViewModel("Date of birth", DateTime.Today.AddYears(-30), 18),
                email,
                new KycProfileStringPropertyViewModel("Phone number", StringPropertyKind.PhoneNumber),
                new KycProfileStringPropertyViewModel("Address", StringPropertyKind.Free)
            }, () => OpenNext());
            object[] questions = QuestionnaireProperties.Create();
            _experience = questions.OfType<KycProfileListPropertyViewModel>().Last();
            _questionnaire = new EditableKycSectionViewModel(2, "Trading experience", questions, () => OpenNext());
            _final = new FinalSectionViewModel(3, new object[]
            {
                new KycProfileDocumentUploadViewModel(documentSource),
                new KycProfileAgreementPropertyViewModel("I agree to the terms of business and the privacy policy", Array.Empty<IHyperlinkViewModel>())
            }, () => _experience.Value?.Title == "None", () => _navigationService.Close(this));
            _experience.PropertyChanged += (s, e) => _final.RefreshWarning();
            _details.IsExpanded = true;
            ContinueOrActivateCommand = new MobileCommand(ContinueOrActivate);
        }

        public string AnalyticScreenId => "Activate account";

        public string TitleText => "Activate your account";

        public IEditableKycSectionViewModel DetailsSectionViewModel => _details;

        public IEditableKycSectionViewModel QuestionnaireSectionViewModel => _questionnaire;

        public IFinalSectionViewModel FinalSectionViewModel => _final;

        public bool IsInitialized => true;

        public IMobileCommand ContinueOrActivateCommand { get; }

        public string ContinueOrActivateCommandText => IsLastStep ? "Activate account" : "Continue";

        public Color ContinueOrActivateCommandColor => IsLastStep ? ActivateColor : ContinueColor;

        private bool IsLastStep => _details.State == SectionState.Completed && _questionnaire.State == SectionState.Completed;

        private void ContinueOrActivate()
        {
            KycProfileSectionViewModelBase open = new KycProfileSectionViewModelBase[] { _details, _questionnaire, _final }.FirstOrDefault(s => s.IsExpanded) ?? _details;
            if (open != _final)
            {
                if (open.Validate())
                {
                    OpenNext();
                }

                return;
            }

            bool isComplete = new KycProfileSectionViewModelBase[] { _details, _questionnaire, _final }.Select(s => s.Validate()).ToArray().All(v => v);
            if (!isComplete)
            {
                return;
            }

            if (_kycProfileRepository == null)
            {
                _navigationService.Close(this);
                return;
            }

            _kycProfileRepository.ActivateAccount().OnCompleted(result =>
            {
                if (result.Succeed)
                {
                    _navigationService.Close(this);
                }
            });
        }

        private void OpenNext()
        {
            KycProfileSectionViewModelBase[] sections = { _details, _questionnaire, _final };
            KycProfileSectionViewModelBase next = sections.FirstOrDefault(s => s.State != SectionState.Completed) ?? _final;
            foreach (KycProfileSectionViewModelBase section in sections)
            {
                section.IsExpanded = section == next;
            }

            RaisePropertyChanged(nameof(ContinueOrActivateCommandText));
            RaisePropertyChanged(nameof(ContinueOrActivateCommandColor));
        }
    }
}
