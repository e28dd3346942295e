/*
 * Defines a list row that shows one Translation as a tag line above two caption and value lines,
 * one for the English text and one for the translated text. LoadView creates and positions the
 * five labels and adds them to the row. The DataContext setter then writes a model's text into
 * those labels and marks a missing translation, so it can only be assigned after LoadView.
 * RowHeight derives the row height from the same label heights, and the explicit interface members
 * pass straight through to the QuaralinListRow base.
 */
using ZenleLin.Core.Controls;
using ZenleLin.Core.Rows;
using ZenleLin.Core.AppServices;
using EvteDex.WorkRequest.Models.Translations;

namespace EvteDex.WorkRequest.Forms.Translations.ListRows
{
    /// <summary>
    /// IQuaralinListRow&lt;Translation&gt; is implemented explicitly for Binder, SetBackground,
    /// ShowNavImage, BorderColor and BorderThickness, and each of these only forwards to the
    /// matching base member.
    /// </summary>
    public class TranslationListViewRow : QuaralinListRow<Translation>, 
        IQuaralinListRow<Translation>
    {
        #region Control Members
        /// <summary>
        /// All five labels stay null until LoadView runs, and RowHeight checks this to tell whether
        /// the layout exists yet.
        /// </summary>
        IQuaralinLabel _tagLabel;
        IQuaralinLabel _englishVersionLabel;
        IQuaralinLabel _englishVersionValue;
        IQuaralinLabel _translatedVersionLabel;
        IQuaralinLabel _translatedVersionValue;
        #endregion

        #region Initialization Methods

        public TranslationListViewRow(): base()
        {
        }

        /// <summary>
        /// Stacks three bands down from the top margin: the tag at SizeCardMargin with height 30,
        /// the English pair at margin + 30, and the translation pair at margin + 30 + 20. In each
        /// pair the caption sits at the left margin with width 80, and the value starts at Left 100
        /// with width 175.
        /// </summary>
        public override void LoadView()
        {
            #region Create Controls
            //_tagLabel
            _tagLabel = ControlFactory.CreateQuaralinLabelValue();
            // Setting both Left and Right insets the tag from both card edges, and MaxLines 1
            // keeps it within its 30-high band.
            _tagLabel.Left = StyleManager.Instance.SizeCardMargin;
            _tagLabel.Right = StyleManager.Instance.SizeCardMargin;
            _tagLabel.Top = StyleManager.Instance.SizeCardMargin;
            _tagLabel.Height = 30;
            // The DataContext setter also writes value.Tag into this label's Text directly.
            _tagLabel.BindingProperty = "Tag";
            _tagLabel.Font = StyleManager.AppFonts.Update;
            _tagLabel.FontFamily = StyleManager.AppFontFamily.Italic;
            _tagLabel.Color = Color.ColorFromARGB(0xff, 0x00, 0x96, 0x96);
            _tagLabel.VerticalAlignment = ZenleLin.Core.Controls.VerticalAlignment.Top;
            _tagLabel.MaxLines = 1;
            
            //_englishVersionLabel
            _englishVersionLabel = ControlFactory.CreateQuaralinLabelValue();
            _englishVersionLabel.Left = StyleManager.Instance.SizeCardMargin;
            // Both lower bands take their Top from _tagLabel.Height, so changing the tag height
            // moves them down, and through RowHeight it also changes the row height.
            _englishVersionLabel.Top = StyleManager.Instance.SizeCardMargin + _tagLabel.Height;
            _englishVersionLabel.Height = 20;
            _englishVersionLabel.Text = "English:";
            _englishVersionLabel.Font = StyleManager.AppFonts.Label;
            _englishVersionLabel.FontFamily = StyleManager.AppFontFamily.Italic;
            _englishVersionLabel.VerticalAlignment = ZenleLin.Core.Controls.VerticalAlignment.Top;
            _englishVersionLabel.HorizontalAlignment = ZenleLin.Core.Controls.HorizontalAlignment.Left;
            _englishVersionLabel.Width = 80;


            //_englishVersionValue
            _englishVersionValue = ControlFactory.CreateQuaralinLabelValue();
            // The fixed Left of 100 leaves a gap of 20 minus SizeCardMargin after the 80-wide
            // caption. With a margin of 8, for example, the gap is 12.
            _englishVersionValue.Left = 100;
            _englishVersionValue.Right = StyleManager.Instance.SizeCardMargin;
            _englishVersionValue.Top = StyleManager.Instance.SizeCardMargin + _tagLabel.Height;
            _englishVersionValue.Height = 20;
            _englishVersionValue.Font = StyleManager.AppFonts.Label;
            _englishVersionValue.FontFamily = StyleManager.AppFontFamily.Regular;
            _englishVersionValue.VerticalAlignment = ZenleLin.Core.Controls.VerticalAlignment.Top;
            _englishVersionValue.MaxLines = 5;
            _englishVersionValue.Width = 175;
            _englishVersionValue.HorizontalAlignment = ZenleLin.Core.Controls.HorizontalAlignment.Left;
            _englishVersionValue.Color = Color.ColorFromARGB(0xff, 0x00, 0xff, 0x00);

            //_translatedVersionLabel
            _translatedVersionLabel = ControlFactory.CreateQuaralinLabelValue();
            _translatedVersionLabel.Left = StyleManager.Instance.SizeCardMargin;
            // Top adds the English caption's height rather than the English value's, so both
            // English labels must keep the same height of 20 for the bands to stay stacked.
            _translatedVersionLabel.Top = StyleManager.Instance.SizeCardMargin + _tagLabel.Height + _englishVersionLabel.Height;
            _translatedVersionLabel.Height = 20;
            _translatedVersionLabel.Text = "Translation:";
            _translatedVersionLabel.Font = StyleManager.AppFonts.Label;
            _translatedVersionLabel.FontFamily = StyleManager.AppFontFamily.Italic;
            _translatedVersionLabel.VerticalAlignment = ZenleLin.Core.Controls.VerticalAlignment.Top;
            _translatedVersionLabel.HorizontalAlignment = ZenleLin.Core.Controls.HorizontalAlignment.Left;
            _translatedVersionLabel.Width = 80;


            //_translatedVersionValue
            _translatedVersionValue = ControlFactory.CreateQuaralinLabelValue();
            _translatedVersionValue.Left = 100;
            _translatedVersionValue.Right = StyleManager.Instance.SizeCardMargin;
            _translatedVersionValue.Top = StyleManager.Instance.SizeCardMargin + _tagLabel.Height + _englishVersionLabel.Height;
            _translatedVersionValue.Height = 20;
            _translatedVersionValue.Font = StyleManager.AppFonts.Label;
            _translatedVersionValue.FontFamily = StyleManager.AppFontFamily.Regular;
            _translatedVersionValue.VerticalAlignment = ZenleLin.Core.Controls.VerticalAlignment.Top;
            _translatedVersionValue.MaxLines = 5;
            _translatedVersionValue.Width = 175;
            _translatedVersionValue.HorizontalAlignment = ZenleLin.Core.Controls.HorizontalAlignment.Left;

            #endregion

            #region Add Controls To View
            this.AddChild(_tagLabel);
            this.AddChild(_englishVersionLabel);
            this.AddChild(_englishVersionValue);
            this.AddChild(_translatedVersionLabel);
            this.AddChild(_translatedVersionValue);
            #endregion
        }

        /// <summary>
        /// Before LoadView a fixed 85 is returned. After it, the height is the three band heights
        /// plus one margin above and one below: with a SizeCardMargin of 10 that gives 30 + 20 + 20
        /// + 10 * 2 = 90.
        /// </summary>
        public override double RowHeight
        {
            get
            {
                if (_tagLabel == null || _englishVersionLabel == null || _translatedVersionLabel == null)
                    return 85;

                return _tagLabel.Height + _englishVersionValue.Height + _translatedVersionValue.Height + (StyleManager.Instance.SizeCardMargin * 2);
            }
        }
        #endregion

        #region Properties and Control Population
        Translation _model;

        /// <summary>
        /// The setter writes to the labels directly, so LoadView must already have run and value
        /// must not be null. Both translation colors are reset on every assignment before the empty
        /// check, so a translated model assigned after an untranslated one loses the highlight. A
        /// null or empty TranslatedVersion shows "None Found" and switches the caption and the
        /// value to the highlight color, while whitespace-only text is shown as it is.
        /// </summary>
        public Translation DataContext
        {
            get
            {
                return _model;
            }
            set
            {
                _model = value;
                _tagLabel.Text = value.Tag;
                _englishVersionValue.Text = value.EnglishVersion;

                _translatedVersionValue.Text = value.TranslatedVersion;
                _translatedVersionLabel.Color = Color.ColorFromARGB(0xff, 0x00, 0x00, 0x00);
                _translatedVersionValue.Color = Color.ColorFromARGB (0xff, 0x00, 0x00, 0x00);
                if (string.IsNullOrEmpty(value.TranslatedVersion))
                {
                    _translatedVersionValue.Text = "None Found";
                    _translatedVersionLabel.Color = Color.ColorFromARGB(0xff, 0xaf, 0x00, 0x00);
                    _translatedVersionValue.Color = Color.ColorFromARGB (0xff, 0xaf, 0x00, 0x00);
                }
            }
        }

        IQuaralinListRowBinder<Translation> IQuaralinListRow<Translation>.Binder
        {
            get
            {
                return base.Binder;
            }
            set
            {
                base.Binder = value;
            }
        }

        void IQuaralinListRow<Translation>.SetBackground(ZenleLin.Core.AppServices.Color color)
        {
            base.SetBackground(color);
        }

        bool IQuaralinListRow<Translation>.ShowNavImage
        {
            get
            {
                return base.ShowNavImage;
            }
            set
            {
                base.ShowNavImage = value;
            }
        }

        ZenleLin.Core.AppServices.Color IQuaralinListRow<Translation>.BorderColor
        {
            get
            {
                return base.BorderColor;
            }
            set
            {
                base.BorderColor = value;
            }
        }

        double? IQuaralinListRow<Translation>.BorderThickness
        {
            get
            {
                return base.BorderThickness;
            }
            set
            {
                base.BorderThickness = value;
            }
        }
        #endregion
    }
}
