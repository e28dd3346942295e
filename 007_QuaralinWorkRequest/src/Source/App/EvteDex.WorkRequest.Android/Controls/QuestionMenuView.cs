/*
 * Shows an inspection's questions in a list under a row of three filter buttons (all, done, not
 * done) and passes a chosen question to a bound command. Setting Inspection flattens every
 * section's questions into one collection and attaches a fresh adapter. RefreshQuestionList then
 * recolors the buttons for the current filter and gives the adapter the matching subset. The
 * filter state is shared by the button handlers and the refresh, and making the view visible
 * re-runs the refresh. The nested adapter builds one row view per position, and each row shows the
 * question number, its text, and a done icon only when the question has been answered.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using ZenleLin.Core;
using ZenleLin.Core.AppServices;
using ZenleLin.Core.Controls;
using MvvmCross.Core.ViewModels;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using Java.Lang;
using EvteDex.WorkRequest.Controls;
using EvteDex.WorkRequest.Models.Inspections;
using EvteDex.WorkRequest.Resources;
using View = Android.Views.View;
using Color = Android.Graphics.Color;

namespace EvteDex.WorkRequest.Android.Controls
{
  /// <summary>
  /// A vertical layout holding the button row first and the question list below it, in the order
  /// they are added in the constructor.
  /// </summary>
  public class QuestionMenuView : LinearLayout, IQuestionMenu, IQuaralinCustomControl
  {
    private Button _allQuestionsButton;
    private Button _doneQuestionsButton;
    private Button _notDoneQuestionsButton;
    private ListView _questionsList;
    private QuestionsListAdapter _questionsListAdapter;

    /// <summary>
    /// Defaults to All, the first enum member, so the unfiltered list shows until a filter button
    /// is pressed.
    /// </summary>
    private States _state;

    /// <summary>
    /// Flat list of all questions across sections. It stays null until Inspection is set, and it is
    /// the source every filter is computed from.
    /// </summary>
    private ObservableCollection<Question> _questions;
    private Inspection _inspection;

    public QuestionMenuView()
      : base(global::Android.App.Application.Context)
    {
      Orientation = Orientation.Vertical;
      // The whole menu has a fixed scaled height of 300, so the list, set to MatchParent, takes
      // whatever room the button row leaves.
      LayoutParameters = new LayoutParams(LayoutParams.MatchParent, 300.Scaled()) { BottomMargin = StyleManager.Instance.SizeCardMargin.Scaled() };
      _questionsList = new ListView(global::Android.App.Application.Context)
      {
        LayoutParameters = new LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent)
        {
          TopMargin = StyleManager.Instance.SizeCardMargin.Scaled()
        }
      };

      var questionButtons = new LinearLayout(global::Android.App.Application.Context)
      {
        LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent)
      };
      questionButtons.SetBackgroundColor(Color.White);
      
      questionButtons.SetVerticalGravity(GravityFlags.Center);

      // Each button has zero width and weight 0.33, so the three split the row's width equally
      // whatever the screen size.
      _allQuestionsButton = new Button(global::Android.App.Application.Context)
      {
        LayoutParameters = new LinearLayout.LayoutParams(0, 36.Scaled(), 0.33f),
        Text = LanguageResources.InspectionViewFilterAll,
        TextSize = StyleManager.AppFonts.Normal.FontSize()
      };
      _doneQuestionsButton = new Button(global::Android.App.Application.Context)
      {
        LayoutParameters = new LinearLayout.LayoutParams(0, 36.Scaled(), 0.33f),
        Text = LanguageResources.InspectionViewFilterDone,
        TextSize = StyleManager.AppFonts.Normal.FontSize()
      };
      _notDoneQuestionsButton = new Button(global::Android.App.Application.Context)
      {
        LayoutParameters = new LinearLayout.LayoutParams(0, 36.Scaled(), 0.33f),
        Text = LanguageResources.InspectionViewFilterNotDone,
        TextSize = StyleManager.AppFonts.Normal.FontSize()
      };
      questionButtons.AddView(_allQuestionsButton);
      questionButtons.AddView(_doneQuestionsButton);
      questionButtons.AddView(_notDoneQuestionsButton);


      _allQuestionsButton.Click += _allQuestionsButton_Click;
      _doneQuestionsButton.Click += _doneQuestionsButton_Click;
      _notDoneQuestionsButton.Click += _notDoneQuestionsButton_Click;

      AddView(questionButtons);
      AddView(_questionsList);

      _questionsList.ItemClick += _questionsList_ItemClick;
      _questionsList.ItemSelected += _questionsList_ItemSelected;
    }

    /// <summary>
    /// Hiding uses Gone rather than Invisible so the menu takes no layout space. Showing it
    /// rebuilds the filtered list from each question's current AnswerStatus.
    /// </summary>
    public bool IsVisible
    {
      get { return Visibility == ViewStates.Visible; }
      set
      {
        Visibility = value ? ViewStates.Visible : ViewStates.Gone;
        if (value)
        {
          RefreshQuestionList();
        }
      }
    }

    /// <summary>
    /// Position indexes the adapter's current filtered collection, not _questions. With the Done
    /// filter, position 0 is the first answered question. Disabled questions are ignored, and the
    /// command runs only if it is bound and CanExecute() allows it.
    /// </summary>
    private void _questionsList_ItemClick(object sender, ListView.ItemClickEventArgs e)
    {
      var question = _questionsListAdapter.Questions[e.Position];
      if (!question.IsDisabled && QuestionSelectedCommand != null && QuestionSelectedCommand.CanExecute())
      {
        QuestionSelectedCommand.Execute(question);
      }
    }

    /// <summary>
    /// Applies the same checks as a click, so selecting a row without tapping it also fires the
    /// command.
    /// </summary>
    private void _questionsList_ItemSelected(object sender, ListView.ItemSelectedEventArgs e)
    {
      var question = _questionsListAdapter.Questions[e.Position];
      if (!question.IsDisabled && QuestionSelectedCommand != null && QuestionSelectedCommand.CanExecute())
      {
        QuestionSelectedCommand.Execute(question);
      }
    }

    private void RefreshQuestionList()
    {
      // Both fields are null until Inspection is first set, so a refresh triggered earlier, for
      // example by IsVisible or a filter button, does nothing.
      if (_questions == null || _questionsListAdapter == null)
      {
        return;
      }
      // The active filter's button is inverted: white text on the tint color. The other two get
      // tint text on white. For example, with _state Done, the Done button is white on tint and
      // All and NotDone are tint on white.
      _notDoneQuestionsButton.SetTextColor(_state == States.NotDone
                             ? Color.White
                             : StyleManager.Instance.ColorTint.ToAndroid());
      _doneQuestionsButton.SetTextColor(_state == States.Done
                                 ? Color.White
                                 : StyleManager.Instance.ColorTint.ToAndroid());
      _allQuestionsButton.SetTextColor(_state == States.All
                                ? Color.White
                                : StyleManager.Instance.ColorTint.ToAndroid());
      _notDoneQuestionsButton.SetBackgroundColor(_state != States.NotDone
                             ? Color.White
                             : StyleManager.Instance.ColorTint.ToAndroid());
      _doneQuestionsButton.SetBackgroundColor(_state != States.Done
                                 ? Color.White
                                 : StyleManager.Instance.ColorTint.ToAndroid());
      _allQuestionsButton.SetBackgroundColor(_state != States.All
                                ? Color.White
                                : StyleManager.Instance.ColorTint.ToAndroid());
      switch (_state)
      {
        case States.All:
          // All hands over the same collection instance. Done and NotDone build new collections,
          // so the adapter holds a snapshot that is only recomputed on the next refresh.
          _questionsListAdapter.Questions = _questions;
          break;
        case States.Done:
          // Any status other than NotAnswered counts as done.
          _questionsListAdapter.Questions = _questions.Where(qst => qst.AnswerStatus != Question.AnswerStatusTypes.NotAnswered).ToObservableCollection();
          break;
        case States.NotDone:
          _questionsListAdapter.Questions = _questions.Where(qst => qst.AnswerStatus == Question.AnswerStatusTypes.NotAnswered).ToObservableCollection();
          break;
        default:
          break;
      }
    }

    /// <summary>
    /// Each filter button stores its state and refreshes at once. Pressing the already active
    /// button just redraws the same list.
    /// </summary>
    private void _notDoneQuestionsButton_Click(object sender, EventArgs e)
    {
      _state = States.NotDone;
      RefreshQuestionList();
    }

    private void _doneQuestionsButton_Click(object sender, EventArgs e)
    {
      _state = States.Done;
      RefreshQuestionList();
    }

    private void _allQuestionsButton_Click(object sender, EventArgs e)
    {
      _state = States.All;
      RefreshQuestionList();
    }

    public IMvxCommand QuestionSelectedCommand { get; set; }

    public Inspection Inspection
    {
      get { return _inspection; }
      // A null assignment is ignored and the previous inspection stays shown. Any other assignment
      // replaces the adapter and the question collection entirely.
      set
      {
        if (value == null)
        {
          return;
        }
        _inspection = value;
        _questionsListAdapter = new QuestionsListAdapter();
        _questions = new ObservableCollection<Question>();
        _questionsList.Adapter = _questionsListAdapter;
        // Questions are added in section order and then in their order within each section, and
        // this order is what the All filter displays.
        foreach (var section in _inspection.Sections)
        {
          foreach (var question in section.Questions)
          {
            _questions.Add(question);
          }
        }
        RefreshQuestionList();
      }
    }

    public void SetValue(string propertyName, object value)
    {

    }

    /// <summary>
    /// Filter modes for the list. They decide both the button colors and the subset passed to the
    /// adapter.
    /// </summary>
    private enum States
    {
      All,
      Done,
      NotDone
    }


    /// <summary>
    /// List adapter over a question collection. GetItem returns null, so callers read items from
    /// Questions by position, as the click and selection handlers do.
    /// </summary>
    public class QuestionsListAdapter : BaseAdapter
    {
      private ObservableCollection<Question> _questions;

      public QuestionsListAdapter()
          : base()
      {
      }

      public ObservableCollection<Question> Questions
      {
        get { return _questions; }
        set
        {
          _questions = value;
          // Notifying after each assignment makes the ListView re-query Count and redraw for the
          // new subset.
          NotifyDataSetChanged();
        }
      }

      public override int Count
      {
        // A null collection reports zero rows, so the list can be attached before any questions
        // are assigned.
        get { return _questions == null ? 0 : _questions.Count; }
      }

      public override Java.Lang.Object GetItem(int position)
      {
        return null;
      }

      public override long GetItemId(int position)
      {
        // The row id is simply the position, so ids change whenever the filter changes.
        return position;
      }

      /// <summary>
      /// convertView is not reused: every call builds a new QuestionRowView for the question at
      /// that position.
      /// </summary>
      public override View GetView(int position, View convertView, ViewGroup parent)
      {
        var modeView = new QuestionRowView()
        {
          Question = Questions[position]
        };

        return modeView;
      }


      public override bool IsEmpty
      {
        get { return _questions == null || _questions.Count == 0; }
      }
    }

    /// <summary>
    /// One list row: a rounded, bordered card holding the number, the text and a status icon, set
    /// inside an outer container.
    /// </summary>
    public class QuestionRowView : LinearLayout
    {
      private TextView _questionNumber;
      private TextView _questionText;
      private ImageView _questionStatus;
      private LinearLayout _questionContainer;
      private LinearLayout _outerQuestionContainer;

      private Question _question;

      public QuestionRowView()
          : base(global::Android.App.Application.Context)
      {
        Orientation = Orientation.Horizontal;
        LayoutParameters = new AbsListView.LayoutParams(AbsListView.LayoutParams.MatchParent, AbsListView.LayoutParams.WrapContent);
        SetVerticalGravity(GravityFlags.Center);

        _outerQuestionContainer = new LinearLayout(global::Android.App.Application.Context)
        {
          LayoutParameters = new LinearLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent),
        };
        // Bottom padding on the outer container leaves a gap between consecutive cards.
        _outerQuestionContainer.SetPadding(0, 0, 0, StyleManager.Instance.SizeCardMargin.Scaled());

        _questionContainer = new LinearLayout(global::Android.App.Application.Context)
        {
          LayoutParameters = new LinearLayout.LayoutParams(LayoutParams.MatchParent, 48.Scaled())
          {
            LeftMargin = StyleManager.Instance.SizeCardMargin.Scaled(),
            RightMargin = StyleManager.Instance.SizeCardMargin.Scaled()
          }
        };
        // Default white card with rounded corners and a 1-unit border. The Question setter
        // replaces it depending on the disabled state.
        var drawableCellBackground = new GradientDrawable(GradientDrawable.Orientation.TopBottom, new int[] { Color.White, Color.White });
        drawableCellBackground.SetCornerRadius(StyleManager.Instance.CornerRadius.Scaled());
        drawableCellBackground.SetStroke(1.Scaled(), StyleManager.Instance.ColorBorder.ToAndroid());
        _questionContainer.Background = drawableCellBackground;

        _questionNumber = new TextView(global::Android.App.Application.Context)
        {
          LayoutParameters = new LinearLayout.LayoutParams(40.Scaled(), LayoutParams.WrapContent)
          {
            TopMargin = 4.Scaled(),
            RightMargin = 8.Scaled(),
          },
          Gravity = GravityFlags.Right
        };
        _questionNumber.SetTextColor(StyleManager.Instance.ColorForeground.ToAndroid());
        _questionNumber.TextSize = StyleManager.Instance.FontSizeValue.FontSize();

        _questionText = new TextView(global::Android.App.Application.Context)
        {
          LayoutParameters = new LinearLayout.LayoutParams(0, LayoutParams.WrapContent, 10)
          {
            TopMargin = 4.Scaled(),
            BottomMargin = 4.Scaled(),
            RightMargin = 4.Scaled()
          }
        };
        _questionText.TextSize = StyleManager.Instance.FontSizeValue.FontSize();
        _questionText.SetTextColor(StyleManager.Instance.ColorForeground.ToAndroid());
        _questionText.Ellipsize = TextUtils.TruncateAt.End;
        // Long question text is cut to three lines, with an ellipsis at the end.
        _questionText.SetMaxLines(3);


        _questionStatus = new ImageView(global::Android.App.Application.Context)
        {
          LayoutParameters = new LinearLayout.LayoutParams(32.Scaled(), 32.Scaled())
          {
            RightMargin = 4.Scaled()
          }
        };
        _questionStatus.SetScaleType(ImageView.ScaleType.FitCenter);
        // The icon never changes. Only its visibility reflects the answer status.
        _questionStatus.SetImageResource(Resource.Drawable.ic_action_done);

        _questionContainer.AddView(_questionNumber);
        _questionContainer.AddView(_questionText);
        _questionContainer.AddView(_questionStatus);
        _outerQuestionContainer.AddView(_questionContainer);
        AddView(_outerQuestionContainer);
      }

      public Question Question
      {
        get { return _question; }
        // The value is dereferenced directly, so it must not be null. A disabled question gets a
        // silver card and an enabled one a white card, both with the same radius and border.
        set
        {
          _question = value;
          if (_question.IsDisabled)
          {
            var drawableCellBackground = new GradientDrawable(GradientDrawable.Orientation.TopBottom, new int[] { Color.Silver, Color.Silver });
            drawableCellBackground.SetCornerRadius(StyleManager.Instance.CornerRadius.Scaled());
            drawableCellBackground.SetStroke(1.Scaled(), StyleManager.Instance.ColorBorder.ToAndroid());
            _questionContainer.Background = drawableCellBackground;
          }
          else
          {
            var drawableCellBackground = new GradientDrawable(GradientDrawable.Orientation.TopBottom, new int[] { Color.White, Color.White });
            drawableCellBackground.SetCornerRadius(StyleManager.Instance.CornerRadius.Scaled());
            drawableCellBackground.SetStroke(1.Scaled(), StyleManager.Instance.ColorBorder.ToAndroid());
            _questionContainer.Background = drawableCellBackground;
          }
          _questionText.Text = value.QuestionText;
          _questionNumber.Text = value.QuestionNumberText;

          // Gone rather than Invisible, so for unanswered questions the text can extend into the
          // icon's space.
          if (value.AnswerStatus == Question.AnswerStatusTypes.NotAnswered)
          {
            _questionStatus.Visibility = ViewStates.Gone;
          }
          else
          {
            _questionStatus.Visibility = ViewStates.Visible;
          }
        }
      }
    }

    public event EventHandler<float> HeightChanged;

    public bool AddSeperator { get; set; }

    public string Caption { get; set; }

    public bool CaptionVisible { get; set; }

    public bool IsEnabled { get; set; }
  }
}
