/*
 * Drives a three-section KYC form: the section objects hold the property view models, while this
 * class decides which section is expanded, validates the open one on each button press, and saves
 * after each completed section. With a repository, it fills the fields from the loaded profile,
 * restores completion, opens the first unfinished section, and on activation copies the answers
 * back and calls the repository. Without a repository, nothing is loaded or saved, uploads are
 * off, and completing the form only closes the screen.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events;
using Common.Domain.CId.ProfileManagement;
using Common.Domain.Connection;
using Common.Domain.ProfileManagement;
using Common.Domain.ProfileManagement.EnumWrappers;
using Common.Domain.ProfileManagement.Enums;
using Core.Container.Attributes;
using Core.Framework.Extension.System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.Hyperlink;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.CreateAccount.Demo;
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
    /// the button continues to the next open section and activates the account once all are complete. Each completed
    /// section is saved in the user's profile on the server, and the screen opens with what the profile holds and its state.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(ActivateAccountViewModel))]
    public class ActivateAccountViewModel : ViewModelBase, INavigatableViewModel, IDisposable
    {
        /// <summary>
        /// The button switches from ContinueColor to ActivateColor once the first two sections are
        /// complete.
        /// </summary>
        private static readonly Color ContinueColor = Color.FromArgb(255, 0x8E, 0x8E, 0x93);
        private static readonly Color ActivateColor = Color.FromArgb(255, 0x34, 0xC7, 0x59);

        private readonly INavigationService _navigationService;
        private readonly IKycProfileRepository _kycProfileRepository;
        private readonly EditableKycSectionViewModel _details;
        private readonly EditableKycSectionViewModel _questionnaire;
        private readonly FinalSectionViewModel _final;
        private readonly KycProfileListPropertyViewModel _experience;
        private readonly KycProfileStringPropertyViewModel _firstName = new KycProfileStringPropertyViewModel("First name", StringPropertyKind.Free);
        private readonly KycProfileStringPropertyViewModel _lastName = new KycProfileStringPropertyViewModel("Last name", StringPropertyKind.Free);
        /// <summary>
        /// The picker starts 30 years before today's date, computed once when this view model is
        /// built.
        /// </summary>
        private readonly KycProfileDatePropertyViewModel _dateOfBirth = new KycProfileDatePropertyViewModel("Date of birth", DateTime.Today.AddYears(-30), 18);
        private readonly KycProfileStringPropertyViewModel _email;
        private readonly KycProfileStringPropertyViewModel _phone = new KycProfileStringPropertyViewModel("Phone number", StringPropertyKind.PhoneNumber);
        private readonly KycProfileStringPropertyViewModel _address = new KycProfileStringPropertyViewModel("Address", StringPropertyKind.Free);
        /// <summary>
        /// The questionnaire's list questions in creation order. CopyToProfile and OnProfileLoaded
        /// index them 0 to 3 as employment status, annual income, source of income and forex
        /// experience, so the order QuestionnaireProperties produces must not change.
        /// </summary>
        private readonly KycProfileListPropertyViewModel[] _answers;
        private readonly KycProfileBooleanPropertyViewModel _riskAcknowledged;
        private readonly KycProfileDocumentUploadViewModel _documents;
        private readonly KycProfileAgreementPropertyViewModel _agreement;
        private readonly IAnalyticService _analyticService;

        public ActivateAccountViewModel(INavigationService navigationService, ICIdLoggedInUserService loggedInUserService, IAnalyticService analyticService,
                                        IKycDocumentSource documentSource = null, IKycProfileRepository kycProfileRepository = null)
        {
            _navigationService = navigationService;
            _analyticService = analyticService;
            _kycProfileRepository = kycProfileRepository;
            // Prefilled from the logged-in user, or null when there is no user; a non-null e-mail
            // in a loaded profile replaces it later.
            _email = new KycProfileStringPropertyViewModel("E-mail", StringPropertyKind.Email) { Value = loggedInUserService.LoggedInUser?.Email };
            _details = new EditableKycSectionViewModel(1, "Personal details", new object[] { _firstName, _lastName, _dateOfBirth, _email, _phone, _address },
                () => SaveAndOpenNext(new KycStep1FilledAnalyticEvent()));
            object[] questions = QuestionnaireProperties.Create();
            _answers = questions.OfType<KycProfileListPropertyViewModel>().ToArray();
            // First throws if the questionnaire has no boolean property; the first boolean
            // property is treated as the risk acknowledgement.
            _riskAcknowledged = questions.OfType<KycProfileBooleanPropertyViewModel>().First();
            _experience = _answers.Last();
            _questionnaire = new EditableKycSectionViewModel(2, "Trading experience", questions, () => SaveAndOpenNext(new KycStep2FilledAnalyticEvent()));
            // Passes null instead of UploadAsync when there is no repository, so the upload view
            // model has nothing to call.
            _documents = new KycProfileDocumentUploadViewModel(documentSource, kycProfileRepository == null ? null : UploadAsync);
            _agreement = new KycProfileAgreementPropertyViewModel("I agree to the terms of business and the privacy policy", Array.Empty<IHyperlinkViewModel>());
            // The warning condition is evaluated on each refresh: it holds while the experience
            // answer is the option titled None.
            _final = new FinalSectionViewModel(3, new object[] { _documents, _agreement }, () => _experience.Value?.Title == "None", OpenDemoAccountInstead);
            // Refreshes on any property change of the experience question, not only on a change of
            // its value.
            _experience.PropertyChanged += (s, e) => _final.RefreshWarning();
            _details.IsExpanded = true;
            if (_kycProfileRepository != null)
            {
                _kycProfileRepository.IsReadyChanged += OnProfileLoaded;
                // Called once directly in case the repository is already ready and will not raise
                // the event again.
                OnProfileLoaded();
            }

            ContinueOrActivateCommand = new MobileCommand(ContinueOrActivate);
            _analyticService.Track(new KycScreenOpenedAnalyticEvent());
        }

        public string AnalyticScreenId => "Activate account";

        /// <summary>
        /// Without a repository the status counts as NotStarted, so the title asks the user to
        /// activate.
        /// </summary>
        public string TitleText => (_kycProfileRepository?.KycProfile.Status ?? Status.NotStarted) switch
        {
            Status.Submitted => "Your profile is sent for review",
            Status.Approved => "Your account is activated",
            Status.Rejected => "Your profile was not accepted",
            _ => "Activate your account"
        };

        public IEditableKycSectionViewModel DetailsSectionViewModel => _details;

        public IEditableKycSectionViewModel QuestionnaireSectionViewModel => _questionnaire;

        public IFinalSectionViewModel FinalSectionViewModel => _final;

        /// <summary>
        /// True without a repository, so the screen does not wait for a profile that cannot load.
        /// </summary>
        public bool IsInitialized => _kycProfileRepository?.IsReady ?? true;

        public IMobileCommand ContinueOrActivateCommand { get; }

        public string ContinueOrActivateCommandText => IsLastStep ? "Activate account" : "Continue";

        public Color ContinueOrActivateCommandColor => IsLastStep ? ActivateColor : ContinueColor;

        /// <summary>
        /// The final section counts as the last step once the first two are complete, whichever
        /// section is open.
        /// </summary>
        private bool IsLastStep => _details.State == SectionState.Completed && _questionnaire.State == SectionState.Completed;

        public void Dispose()
        {
            if (_kycProfileRepository != null)
            {
                // Detaches the handler, so the repository no longer calls back into this screen.
                _kycProfileRepository.IsReadyChanged -= OnProfileLoaded;
            }
        }

        private void ContinueOrActivate()
        {
            // Acts on the expanded section; if none is expanded, it falls back to personal
            // details.
            KycProfileSectionViewModelBase open = new KycProfileSectionViewModelBase[] { _details, _questionnaire, _final }.FirstOrDefault(s => s.IsExpanded) ?? _details;
            if (open != _final)
            {
                // If the open section fails validation, nothing is saved and the same section
                // stays open.
                if (open.Validate())
                {
                    SaveAndOpenNext(open == _details ? new KycStep1FilledAnalyticEvent() : new KycStep2FilledAnalyticEvent());
                }

                return;
            }

            // ToArray forces Validate on all three sections before All runs, so each section
            // updates instead of stopping at the first failure.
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

            // Copies first, so activation sees answers edited since the last save.
            CopyToProfile();
            _kycProfileRepository.ActivateAccount().OnCompleted(result =>
            {
                // On failure the screen stays open, so the user can press the button again.
                if (result.Succeed)
                {
                    _analyticService.Track(new KycScreenSubmittedAnalyticEvent());
                    _navigationService.Close(this);
                }
            });
        }

        /// <summary>"No, open a demo account" on the risk warning: the new demo account form in place of this screen.</summary>
        private void OpenDemoAccountInstead()
        {
            _navigationService.Close(this);
            _navigationService.Navigate<CreateDemoAccountViewModel>();
        }

        /// <summary>Keeps the answers of a completed section in the profile and opens the next section.</summary>
        private void SaveAndOpenNext(IAnalyticEvent filled)
        {
            _analyticService.Track(filled);
            if (_kycProfileRepository != null)
            {
                CopyToProfile();
                // Save runs without waiting: the next section opens at once, and the title
                // refreshes when the save completes, whatever its result.
                _kycProfileRepository.Save().OnCompleted(result => RaisePropertyChanged(nameof(TitleText)));
            }

            OpenNext();
        }

        private void OpenNext()
        {

            KycProfileSectionViewModelBase[] sections = { _details, _questionnaire, _final };
            // The first section that is not completed opens, and when all are completed the final
            // section stays open; for example, with details completed and the questionnaire not,
            // the questionnaire opens.
            KycProfileSectionViewModelBase next = sections.FirstOrDefault(s => s.State != SectionState.Completed) ?? _final;
            foreach (KycProfileSectionViewModelBase section in sections)
            {
                // Exactly one section ends up expanded, which ContinueOrActivate relies on to find
                // the open one.
                section.IsExpanded = section == next;
            }

            if (next == _final)
            {
                _analyticService.Track(new KycDocsOpenedAnalyticEvent());
            }

            // The button text and colour depend on section states, so they are raised again after
            // each move.
            RaisePropertyChanged(nameof(ContinueOrActivateCommandText));
            RaisePropertyChanged(nameof(ContinueOrActivateCommandColor));
        }

        private void OnProfileLoaded()
        {
            // Raised on every change of readiness, including a change back to not ready.
            RaisePropertyChanged(nameof(IsInitialized));
            if (!_kycProfileRepository.IsReady)
            {
                return;
            }

            IKycProfile profile = _kycProfileRepository.KycProfile;
            // Profile values win, but a null profile field keeps what the form already holds, such
            // as the prefilled e-mail.
            _firstName.Value = profile.FirstName ?? _firstName.Value;
            _lastName.Value = profile.Surname ?? _lastName.Value;
            _dateOfBirth.Value = profile.DateOfBirth ?? _dateOfBirth.Value;
            _email.Value = profile.Email ?? _email.Value;
            _phone.Value = profile.Phone ?? _phone.Value;
            _address.Value = profile.StreetAddress ?? _address.Value;
            // Source of income is stored as an enum, so it is first turned into an answer; the
            // order of this array must match the order of _answers.
            IEnumWrapper[] answers = { profile.EmploymentStatus, profile.AnnualIncome, SourceOfIncomeAnswer(profile.SourceOfIncome), profile.ForexExperienceInYears };
            for (int i = 0; i < _answers.Length; i++)
            {
                // Matches by title; a stored answer that no option carries keeps the current
                // value.
                _answers[i].Value = _answers[i].Answers.FirstOrDefault(option => option.Title == answers[i]?.Title) ?? _answers[i].Value;
            }

            // Each ready event passes every document the repository lists to the upload view
            // model.
            foreach (IKycProfileDocumentInfo document in _kycProfileRepository.Documents)
            {
                _documents.AddUploaded(document.Name);
            }

            // The OR keeps an agreement ticked in the form even when the profile holds false.
            _agreement.Value |= profile.UserAgreement;
            // Completion is restored only for a profile that has been started.
            if (profile.Status != Status.NotStarted)
            {
                // A saved questionnaire was accepted only with the risks acknowledged.
                _riskAcknowledged.Value |= _answers.All(answer => answer.Value != null);
                // Validating details and the questionnaire lets their state reflect the restored
                // values before OpenNext picks the first unfinished section.
                foreach (KycProfileSectionViewModelBase section in new KycProfileSectionViewModelBase[] { _details, _questionnaire })
                {
                    section.Validate();
                }

                OpenNext();
            }

            RaisePropertyChanged(nameof(TitleText));
        }

        /// <summary>Puts the answers in the profile the repository sends.</summary>
        private void CopyToProfile()
        {
            IKycProfile profile = _kycProfileRepository.KycProfile;
            profile.FirstName = _firstName.Value;
            profile.Surname = _lastName.Value;
            profile.DateOfBirth = _dateOfBirth.Value;
            profile.Email = _email.Value;
            profile.Phone = _phone.Value;
            profile.StreetAddress = _address.Value;
            profile.EmploymentStatus = Answer(_answers[0]);
            profile.AnnualIncome = Answer(_answers[1]);
            // Hyphens are removed and case is ignored to match enum member names, so "X-Y" becomes
            // XY; Enum.Parse throws for a title that matches no member.
            profile.SourceOfIncome = _answers[2].Value == null ? null : Enum.Parse<SourceOfIncome>(_answers[2].Value.Title.Replace("-", string.Empty), true);
            profile.ForexExperienceInYears = Answer(_answers[3]);
            profile.UserAgreement = _agreement.Value;
        }

        private KycProfileAnswer SourceOfIncomeAnswer(SourceOfIncome? source)
        {
            // Reverses the mapping in CopyToProfile: an enum value matches the option whose title,
            // without hyphens, equals its name ignoring case.
            return source == null ? null : Answer(_answers[2], _answers[2].Answers.FirstOrDefault(option => option.Title.Replace("-", string.Empty).Equals(source.ToString(), StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>
        /// Answer numbers are 1-based positions in the option list, so the third option gives 3; an
        /// option not in the list, including null, gives null.
        /// </summary>
        private static KycProfileAnswer Answer(KycProfileListPropertyViewModel question, IListOptionViewModel option = null)
        {
            option ??= question.Value;
            int index = question.Answers.ToList().IndexOf(option);
            return index < 0 ? null : new KycProfileAnswer(index + 1, option.Title);
        }

        /// <summary>
        /// Adapts the repository's callback-style submit into a task that reports success; every
        /// file is sent as proof of identity.
        /// </summary>
        private async Task<bool> UploadAsync(KycDocumentFile file)
        {
            var uploaded = new TaskCompletionSource<bool>();
            // The task completes only when OnCompleted calls back, carrying whether the submit
            // succeeded.
            _kycProfileRepository.SubmitDocument(file.Name, DocumentType.ProofOfIdentity, file.Content).OnCompleted(result => uploaded.TrySetResult(result.Succeed));
            return await uploaded.Task;
        }
    }
}
