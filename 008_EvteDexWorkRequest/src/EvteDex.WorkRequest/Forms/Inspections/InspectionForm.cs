/*
 * Builds an inspection question screen and wires it to an InspectionViewModel. CreateForm builds a
 * header control, a body section with one input element per answer kind, a list of answer options,
 * and a bottom footer holding an N/A toggle and a status section. It keeps each element in a field
 * so that CreateBindings can bind it afterwards; the fields are null until CreateForm has run.
 * Most visibility bindings read flags on CurrentInspection, so the current question decides which
 * inputs appear. Answers flow back through CurrentAnswerValue, CurrentAnswerValueBool,
 * CurrentAnswerDateTime and CurrentQuestionIsNA.
 */
using ZenleLin.Core.Elements;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform;
using EvteDex.WorkRequest.ViewModels.Inspections;
using EvteDex.WorkRequest.Resources;
using EvteDex.WorkRequest.Forms.Inspections.ListRows;
using EvteDex.WorkRequest.Controls;
using EvteDex.WorkRequest.Models.Inspections;

namespace EvteDex.WorkRequest.Forms.Inspections
{
    /// <summary>
    /// Overrides four QuaralinForm hooks: SetOptions for tabs and scrolling, CreateForm for layout,
    /// CreateBindings for view model links, and GetFormTitle for the title.
    /// </summary>
    public class InspectionForm : QuaralinForm
    {
        /// <summary>
        /// Resolved through Mvx.Create in CreateForm; later bound to question navigation, help,
        /// notes, finish and the question text.
        /// </summary>
        private IQuestionHeader _questionHeader;
        /// <summary>
        /// Status display added with AddFooterElement; it shows the current question, the progress
        /// text and the percent complete from CurrentInspection.
        /// </summary>
        private IInspectionStatusSection _footerSection;

        /// <summary>
        /// Sits in the bottom section; it is visible only when CurrentQuestion.AllowNA is true, and
        /// its value feeds CurrentQuestionIsNA.
        /// </summary>
        private IQuaralinOnOffElement _isNAed;
        /// <summary>
        /// Answer-option list whose rows are AnswerOptionListRow; its DataSource is
        /// AvailableAnswers and taps go to ListAnswerSelectedCommand.
        /// </summary>
        private IQuaralinList<AnswerOption> _listQuestionType;
        /// <summary>
        /// Single-line value entry; it is shown by IsNumberEntryVisible and shares
        /// CurrentAnswerValue with the multi-line entry.
        /// </summary>
        private IQuaralinEntryElement _valueEntryQuestionType;
        private IQuaralinMultiLineEditElement _textEntryQuestiontype;
        /// <summary>
        /// On/off answer element, bound to CurrentAnswerValueBool and shown by IsCheckboxVisible.
        /// </summary>
        private IQuaralinOnOffElement _okQuestionType;
        private IQuaralinDatePickerElement _datePickerQuestionType;
        /// <summary>
        /// Signature pad; its value comes one way from SignatureBytes and its SignatureCleared is
        /// tied to a command.
        /// </summary>
        private IQuaralinSignatureElement _signatureQuestionType;

        /// <summary>
        /// Question picker resolved through Mvx.Create; its visibility, inspection and selection
        /// command are all bound to the view model.
        /// </summary>
        private IQuestionMenu _questionMenu;


        /// <summary>
        /// The camera button, the library button and the picture share one visibility flag, so they
        /// appear and hide together.
        /// </summary>
        private IQuaralinButtonElement _takePicturePhotoButton;
        private IQuaralinButtonElement _uploadPhotoButton;
        private IQuaralinPictureElement _photo;

        public InspectionForm()
        {
        }

        /// <summary>
        /// The base options are applied first, and then this form adds its five tab bar items.
        /// </summary>
        public override void SetOptions()
        {
            base.SetOptions();

            AddTabBarItem("QUestion", "Question");
            AddTabBarItem("Help", "InspectionHelp");
            AddTabBarItem("Notes", "Notes");
            AddTabBarItem("List", "InspectionList"); 
            AddTabBarItem("Summary", "InspectionSummary");
            // Scrolling is turned off, so the list's fixed height and the bottom section must fit
            // on the screen.
            ScrollEnabled = false;
        }

        public override void CreateForm()
        {
            // Replaces Root, so all earlier elements are dropped if this method runs again.
            Root = ElementFactory.CreateRootElement();

            var headerSection = ElementFactory.CreateSection();
            headerSection.IsTopMarginVisible = false;

            var separatorSection = ElementFactory.CreateSection();
            separatorSection.AddSeparator = false;

            var bodySection = ElementFactory.CreateSection();
            bodySection.IsTopMarginVisible = false;

            var footerSection = ElementFactory.CreateSection();
            footerSection.IsTopMarginVisible = false;

            // Mvx.Create asks the IoC container for a new implementation of the interface instead
            // of using the element factory.
            _questionHeader = Mvx.Create<IQuestionHeader>();

            _listQuestionType = ElementFactory.CreateList<AnswerOption, AnswerOptionListRow>();
            // The list gets a fixed height of 280 because the form itself does not scroll.
            _listQuestionType.Height = 280;
            _listQuestionType.AddSeperator = false;

            // Created with an empty caption and two null arguments, and then its caption is
            // hidden.
            _valueEntryQuestionType = ElementFactory.CreateEntryElement(string.Empty, null, null);
            _valueEntryQuestionType.CaptionVisible = false;
    
            _textEntryQuestiontype = ElementFactory.CreateMultiLineEditElement(string.Empty);
            _textEntryQuestiontype.CaptionVisible = false;

            // Unlike the other inputs, the on/off element keeps its localized caption visible.
            _okQuestionType = ElementFactory.CreateOnOffElement(LanguageResources.CommonOk);

            _datePickerQuestionType = ElementFactory.CreateDatePicker(LanguageResources.CommonDate);
            _datePickerQuestionType.CaptionVisible = false;
          
            _signatureQuestionType = ElementFactory.CreateSignatureElement(string.Empty);
            _signatureQuestionType.AddSeperator = false;
  

            _uploadPhotoButton = ElementFactory.CreateButtonElement(LanguageResources.InspectionsQstPixLibrary);
            _takePicturePhotoButton = ElementFactory.CreateButtonElement(LanguageResources.InspectionsQstPixCamera);
            _photo = ElementFactory.CreatePictureElement(string.Empty);

            _questionMenu = Mvx.Create<IQuestionMenu>();

            // The header is added as a control, not as an element.
            headerSection.AddControl(_questionHeader);

            // Body elements appear in the order they are added. Every element is added here, and
            // the visibility bindings then hide the ones the current question does not use.
            bodySection.Add(_valueEntryQuestionType);
            bodySection.Add(_textEntryQuestiontype);
            bodySection.Add(_okQuestionType);
            bodySection.Add(_datePickerQuestionType);
            bodySection.Add(_signatureQuestionType);
            bodySection.Add(_uploadPhotoButton);
            bodySection.Add(_takePicturePhotoButton);
            bodySection.Add(_photo);
           
            // Header and body go into Root first. The list is added through AddQuaralinListElement
            // and the footer as a bottom section, so these sit apart from the scrolling element
            // sections.
            Root.Add(headerSection);
            Root.Add(bodySection);

            AddQuaralinListElement(_listQuestionType);

            Root.AddBottomSection(footerSection);

            // The N/A toggle is added to footerSection after that section is attached to Root; it
            // still goes into the same section object.
            _isNAed = ElementFactory.CreateOnOffElement("N/A");
            _isNAed.AddSeperator = false;
            footerSection.Add(_isNAed);

            // The status section is attached with AddFooterElement, apart from the bottom section
            // that holds the N/A toggle.
            _footerSection = Mvx.Create<IInspectionStatusSection>();

            AddFooterElement(_footerSection);

            IsNavBarVisible = false;
           
        }

        /// <summary>
        /// Each chain names a target property with For, a view model path with To, and an optional
        /// mode, and Apply then activates it. Every element used here must already exist, so
        /// CreateForm has to run first.
        /// </summary>
        public override void CreateBindings() {
            // Header commands go one way from view model to header; they include
            // ShowQuestionMenuCommand and ShowNotesCommand, which the header knows as
            // ShowQuestionsListCommand and AddNotesCommand.
            this.CreateBinding(_questionHeader)
                .For(sl => sl.ShowQuestionsListCommand)
                .To<InspectionViewModel>(vm => vm.ShowQuestionMenuCommand)
                .OneWay()
                .Apply();
            
            // The previous and next buttons are enabled from the HasPrevQuestion and
            // HasNextQuestion flags on CurrentInspection.
            this.CreateBinding(_questionHeader)
                .For(sl => sl.PrevQuestionEnabled)
                .To<InspectionViewModel>(vm => vm.CurrentInspection.HasPrevQuestion)
                .OneWay()
                .Apply();
            
            this.CreateBinding(_questionHeader)
                .For(sl => sl.NextQuestionEnabled)
                .To<InspectionViewModel>(vm => vm.CurrentInspection.HasNextQuestion)
                .OneWay()
                .Apply();
            
            // HelpExists and NotesExists let the header show whether help and notes are present
            // for the current question.
            this.CreateBinding(_questionHeader)
                .For(sl => sl.HelpExists)
                .To<InspectionViewModel>(vm => vm.CurrentInspection.HasHelp)
                .OneWay()
                .Apply();
            
            this.CreateBinding(_questionHeader)
                .For(sl => sl.NotesExists)
                .To<InspectionViewModel>(vm => vm.CurrentInspection.HasNotes)
                .OneWay()
                .Apply();
            
            this.CreateBinding(_questionHeader)
                .For(sl => sl.NextQuestionCommand)
                .To<InspectionViewModel>(vm => vm.NextQuestionCommand)
                .OneWay()
                .Apply();
            
            this.CreateBinding(_questionHeader)
                .For(sl => sl.PrevQuestionCommand)
                .To<InspectionViewModel>(vm => vm.PrevQuestionCommand)
                .OneWay()
                .Apply();
            
            this.CreateBinding(_questionHeader)
                .For(sl => sl.ShowHelpCommand)
                .To<InspectionViewModel>(vm => vm.ShowHelpCommand)
                .OneWay()
                .Apply();
            
            this.CreateBinding(_questionHeader)
                .For(sl => sl.AddNotesCommand)
                .To<InspectionViewModel>(vm => vm.ShowNotesCommand)
                .OneWay()
                .Apply();
            
             this.CreateBinding(_questionHeader)
                .For(sl => sl.FinishCommand)
                .To<InspectionViewModel>(vm => vm.FinishCommand)
                .OneWay()
                .Apply();
            
            // The path goes through CurrentInspection.CurrentQuestion, so the header text follows
            // the question the inspection currently points at.
            this.CreateBinding(_questionHeader)
                .For(sl => sl.QuestionText)
                .To<InspectionViewModel>(vm => vm.CurrentInspection.CurrentQuestion.QuestionText )
                .OneWay()
                .Apply();
            
            // The menu receives the whole CurrentInspection together with its visibility flag and
            // the command that runs when a question is chosen.
            this.CreateBinding(_questionMenu)
                .For(sl => sl.IsVisible)
                .To<InspectionViewModel>(vm => vm.IsQuestionMenuVisible)
                .OneWay()
                .Apply();

             this.CreateBinding(_questionMenu)
                .For(sl => sl.Inspection)
                .To<InspectionViewModel>(vm => vm.CurrentInspection)
                .OneWay()
                .Apply();

            this.CreateBinding(_questionMenu)
                .For(sl => sl.QuestionSelectedCommand)
                .To<InspectionViewModel>(vm => vm.QuestionSelectedCommand)
                .OneWay()
                .Apply();
            

            // Three footer displays read derived values from CurrentInspection; this form only
            // shows them and never computes them.
            this.CreateBinding(_footerSection)
                .For(sl => sl.CurrentQuestionDisplay)
                .To<InspectionViewModel>(vm => vm.CurrentInspection.CurrentQuestionDisplay)
                .OneWay()
                .Apply();

            this.CreateBinding(_footerSection)
                .For(sl => sl.ProgressDisplay)
                .To<InspectionViewModel>(vm => vm.CurrentInspection.CurrentProgressDisplay)
                .OneWay()
                .Apply();

             this.CreateBinding(_footerSection)
                .For(sl => sl.PercentComplete)
                .To<InspectionViewModel>(vm => vm.CurrentInspection.PercentComplete)
                .OneWay()
                .Apply();
           
            // Each answer element's visibility is bound to its own flag, such as IsListVisible
            // here or IsSignatureVisible next.
            this.CreateBinding(_listQuestionType)
                .For(sl => sl.IsVisible)
                .To<InspectionViewModel>(vm => vm.CurrentInspection.IsListVisible)
                .OneWay()
                .Apply();

            this.CreateBinding(_signatureQuestionType)
                .For(sl => sl.IsVisible)
                .To<InspectionViewModel>(vm => vm.CurrentInspection.IsSignatureVisible)
                .OneWay()
                .Apply();
            
            // SignatureBytes reaches the pad one way, so a drawn signature does not go back
            // through this binding.
            this.CreateBinding(_signatureQuestionType)
                .For(sl => sl.Value)
                .To<InspectionViewModel>(vm => vm.SignatureBytes)
                .OneWay()
                .Apply();
            
            // A command property is bound TwoWay, so the pad can report that the signature was
            // cleared.
            this.CreateBinding(_signatureQuestionType)
                .For(sl => sl.SignatureCleared)
                .To<InspectionViewModel>(vm => vm.CurrentInspection.SignatureClearedCommand)
                .Mode(MvvmCross.Binding.MvxBindingMode.TwoWay)
                .Apply();
            
            this.CreateBinding(_uploadPhotoButton)
                .For(sl => sl.IsVisible)
                .To<InspectionViewModel>(vm => vm.CurrentInspection.AreSelectPhotoButtonsVisible)
                .OneWay()
                .Apply();
            
             this.CreateBinding(_photo)
                .For(sl => sl.IsVisible)
                .To<InspectionViewModel>(vm => vm.CurrentInspection.AreSelectPhotoButtonsVisible)
                .OneWay()
                .Apply();
            
             this.CreateBinding(_takePicturePhotoButton)
                .For(sl => sl.IsVisible)
                .To<InspectionViewModel>(vm => vm.CurrentInspection.AreSelectPhotoButtonsVisible)
                .OneWay()
                .Apply();

            // The visibility bindings for the text, value, check and date elements use TwoWay
            // mode, unlike the OneWay visibility bindings above.
            this.CreateBinding(_textEntryQuestiontype)
                .For(sl => sl.IsVisible)
                .To<InspectionViewModel>(vm => vm.CurrentInspection.IsTextBoxVisible)
                .Mode(MvvmCross.Binding.MvxBindingMode.TwoWay)
                .Apply();

            this.CreateBinding(_valueEntryQuestionType)
                .For(sl => sl.IsVisible)
                .To<InspectionViewModel>(vm => vm.CurrentInspection.IsNumberEntryVisible)
                .Mode(MvvmCross.Binding.MvxBindingMode.TwoWay)
                .Apply();

            // Pressing the return key in the value entry runs ValueReturnKeyCommand.
            this.CreateBinding(_valueEntryQuestionType)
                .For(sl => sl.ReturnKeyCommand)
                .To<InspectionViewModel>(vm => vm.ValueReturnKeyCommand)
                .Mode(MvvmCross.Binding.MvxBindingMode.TwoWay)
                .Apply();
            
            this.CreateBinding(_okQuestionType)
                .For(sl => sl.IsVisible)
                .To<InspectionViewModel>(vm => vm.CurrentInspection.IsCheckboxVisible)
                .Mode(MvvmCross.Binding.MvxBindingMode.TwoWay)
                .Apply();
            
             this.CreateBinding(_datePickerQuestionType)
                .For(sl => sl.IsVisible)
                .To<InspectionViewModel>(vm => vm.CurrentInspection.IsDatePickerVisible)
                .Mode(MvvmCross.Binding.MvxBindingMode.TwoWay)
                .Apply();
            
            // No mode is given, so the binding's default mode applies to the photo caption and the
            // photo itself.
            this.CreateBinding(_photo)
                .For(sl => sl.Caption)
                .To<InspectionViewModel>(vm => vm.CurrentInspection.CurrentQuestion.PhotoCaption)
                .Apply();
            
            this.CreateBinding(_photo)
                .For(sl => sl.Photo)
                .To<InspectionViewModel>(vm => vm.CurrentInspection.CurrentQuestion.Photo)
                .Apply();

            // Tapping the library button runs SelectPhotoCommand, and tapping the camera button
            // runs TakePictureCommand.
            this.CreateBinding(_uploadPhotoButton)
                .For(sl => sl.TapCommand)
                .To<InspectionViewModel>(vm => vm.SelectPhotoCommand)
                .Mode(MvvmCross.Binding.MvxBindingMode.TwoWay)
                .Apply();
                
             this.CreateBinding(_takePicturePhotoButton)
                .For(sl => sl.TapCommand)
                .To<InspectionViewModel>(vm => vm.TakePictureCommand)
                .Mode(MvvmCross.Binding.MvxBindingMode.TwoWay)
                .Apply();

            // Tapping a list row runs ListAnswerSelectedCommand on CurrentInspection rather than
            // on the view model itself.
            this.CreateBinding(_listQuestionType)
                .For(sl => sl.ItemSelectedCommand)
                .To<InspectionViewModel>(vm => vm.CurrentInspection.ListAnswerSelectedCommand)
                .Mode(MvvmCross.Binding.MvxBindingMode.TwoWay)
                .Apply();

             // The text and value entries both bind to CurrentAnswerValue. For example, typing 12
             // into the value entry sets the same property that the multi-line entry would show.
             this.CreateBinding(_textEntryQuestiontype)
                .For(sl => sl.Value)
                .To<InspectionViewModel>(vm => vm.CurrentInspection.CurrentAnswerValue)
                .Apply();

            this.CreateBinding(_valueEntryQuestionType)
                .For(sl => sl.Value)
                .To<InspectionViewModel>(vm => vm.CurrentInspection.CurrentAnswerValue)
                .Apply();

            // The on/off and date answers use their own typed properties, CurrentAnswerValueBool
            // and CurrentAnswerDateTime, and not the string answer.
            this.CreateBinding(_okQuestionType)
               .For(sl => sl.Value)
               .To<InspectionViewModel>(vm => vm.CurrentInspection.CurrentAnswerValueBool)
               .Apply();

             this.CreateBinding(_datePickerQuestionType)
              .For(sl => sl.Value)
              .To<InspectionViewModel>(vm => vm.CurrentInspection.CurrentAnswerDateTime)
              .Apply();

             // The N/A toggle is hidden for questions whose AllowNA is false.
             this.CreateBinding(_isNAed)
                .For(sl => sl.IsVisible)
                .To<InspectionViewModel>(vm => vm.CurrentInspection.CurrentQuestion.AllowNA)
                .OneWay()
                .Apply();

             // No mode is given, so the toggle's value follows the default mode for
             // CurrentQuestionIsNA.
             this.CreateBinding(_isNAed)
                .For(sl => sl.Value)
                .To<InspectionViewModel>(vm => vm.CurrentInspection.CurrentQuestionIsNA)
                .Apply();
            
            // AvailableAnswers fills the list one way; changes made in the list do not write back
            // to this property.
            this.CreateBinding(_listQuestionType)
                  .For(sl => sl.DataSource)
                  .To<InspectionViewModel>(vm => vm.CurrentInspection.AvailableAnswers)
                  .OneWay()
                  .Apply();

            // The form binds its own FormTitle to InspectionName, so the shown title follows the
            // view model.
            this.CreateBinding(this)
                .For(frm => frm.FormTitle)
                .To<InspectionViewModel>(vm => vm.InspectionName)
                .OneWay() 
                .Apply();
        }

        /// <summary>
        /// Returns the fixed localized Inspection string, separate from the FormTitle binding
        /// above.
        /// </summary>
        public override string GetFormTitle()
        {
            return LanguageResources.Inspection;
        }
    }
}
