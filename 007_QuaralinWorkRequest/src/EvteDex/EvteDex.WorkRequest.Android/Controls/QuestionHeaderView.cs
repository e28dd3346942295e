/*
 * Builds an Android question header: a horizontal bar of six image buttons (question list,
 * previous, next, notes, help, finish) sits above a scrolling text area that shows the current
 * question. Each button's click handler runs a matching IMvxCommand property, but only when that
 * command has been assigned and its CanExecute returns true. The flag properties store their value
 * and restyle the matching button straight away, so the view reflects its state as soon as a
 * property is assigned. The setters use the widgets that the constructor creates.
 */
using System;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using EvteDex.WorkRequest.Controls;

using MvvmCross.Droid.Views;
using MvvmCross.Core.ViewModels;

using ZenleLin.Core.AppServices;
using ZenleLin.Core.Controls;

namespace EvteDex.WorkRequest.Android.Controls {
	public class QuestionHeaderView : LinearLayout, IQuestionHeader, IQuaralinCustomControl {
		ImageButton _questionMenu;
		ImageButton _prevQuestion;
		ImageButton _nextQuestion;
		ImageButton _notes;
		ImageButton _help;
		ImageButton _finish;
		LinearLayout _questionBar;
		ScrollView _questionNotesScrolling;
		TextView _questionTextView;

		/// <summary>
		/// Size of each square button before Scaled() converts it, giving 50.Scaled() by
		/// 50.Scaled().
		/// </summary>
		const int BUTTON_SIZE = 50;
		const int BUTTON_MARGIN_SIZE = 2;

		 /// <summary>
		 /// Backing fields for the IQuestionHeader properties below; each setter writes its field
		 /// and then updates the matching widget.
		 /// </summary>
		 public string _questionText;
		 public bool _nextQuestionEnabled;		
		 bool _prevQuestionEnabled;
		 bool _notesExist;
		 bool _helpExists;
		
		
		/// <summary>
		/// Takes no context argument; every child widget is created with the application context
		/// instead.
		/// </summary>
		public QuestionHeaderView () : base ( global::Android.App.Application.Context ) {
			_questionBar = new LinearLayout ( global::Android.App.Application.Context ) {
				LayoutParameters = new global::Android.Views.ViewGroup.LayoutParams ( ViewGroup.LayoutParams.FillParent, ViewGroup.LayoutParams.WrapContent ),
				Orientation = Orientation.Horizontal
			};

			this.Orientation = Orientation.Vertical;
			// Height is fixed at 100.Scaled(). The button bar wraps to its 50.Scaled() buttons,
			// and the scroll view fills what is left. Its 2.Scaled() top and bottom margins leave
			// about 46.Scaled() for the question text.
			this.LayoutParameters = new LayoutParams( ViewGroup.LayoutParams.FillParent, 100.Scaled() );
			this.SetBackgroundColor ( StyleManager.Instance.ColorHeader2.ToAndroid() );

			// All six buttons have a fixed 50.Scaled() width and a weight of 0.2. The total weight
			// is 1.2, so each button gets 0.2/1.2, one sixth, of any spare row width, and the
			// buttons stay evenly spread.
			_questionMenu = new ImageButton ( global::Android.App.Application.Context ) {
				LayoutParameters = new LinearLayout.LayoutParams ( BUTTON_SIZE.Scaled(), BUTTON_SIZE.Scaled(), 0.2f )

			};

			_prevQuestion = new ImageButton ( global::Android.App.Application.Context ) {
				LayoutParameters = new LinearLayout.LayoutParams ( BUTTON_SIZE.Scaled(), BUTTON_SIZE.Scaled(), 0.2f )
			};

			_nextQuestion = new ImageButton ( global::Android.App.Application.Context ) {
				LayoutParameters = new LinearLayout.LayoutParams ( BUTTON_SIZE.Scaled(), BUTTON_SIZE.Scaled(), 0.2f )
			};

			_notes = new ImageButton ( global::Android.App.Application.Context ) {
				LayoutParameters = new LinearLayout.LayoutParams ( BUTTON_SIZE.Scaled(), BUTTON_SIZE.Scaled(), 0.2f )
			};

			_help = new ImageButton ( global::Android.App.Application.Context ) {
				LayoutParameters = new LinearLayout.LayoutParams ( BUTTON_SIZE.Scaled(), BUTTON_SIZE.Scaled(), 0.2f )
			};

			_finish = new ImageButton ( global::Android.App.Application.Context ) {
				LayoutParameters = new LinearLayout.LayoutParams ( BUTTON_SIZE.Scaled(), BUTTON_SIZE.Scaled(), 0.2f )
			};


			// FitCenter scales each icon to fit inside its button while keeping its aspect ratio.
			// The transparent backgrounds that follow let the header colour show through.
			_questionMenu.SetScaleType ( ImageView.ScaleType.FitCenter );
			_prevQuestion.SetScaleType ( ImageView.ScaleType.FitCenter );
			_nextQuestion.SetScaleType ( ImageView.ScaleType.FitCenter );
			_notes.SetScaleType ( ImageView.ScaleType.FitCenter );
			_help.SetScaleType ( ImageView.ScaleType.FitCenter );
			_finish.SetScaleType ( ImageView.ScaleType.FitCenter );

			_questionMenu.SetBackgroundColor ( global::Android.Graphics.Color.Transparent );
			_prevQuestion.SetBackgroundColor ( global::Android.Graphics.Color.Transparent );
			_nextQuestion.SetBackgroundColor ( global::Android.Graphics.Color.Transparent );
			_notes.SetBackgroundColor ( global::Android.Graphics.Color.Transparent );
			_help.SetBackgroundColor ( global::Android.Graphics.Color.Transparent );
			_finish.SetBackgroundColor ( global::Android.Graphics.Color.Transparent );

			_questionMenu.SetImageResource ( Resource.Drawable.openList );
			_prevQuestion.SetImageResource ( Resource.Drawable.prevArrow );
			_nextQuestion.SetImageResource ( Resource.Drawable.nextArrow );
			_notes.SetImageResource ( Resource.Drawable.notes );
			_help.SetImageResource ( Resource.Drawable.help );
			_finish.SetImageResource ( Resource.Drawable.checkmark );

			// The text view wraps its content inside a ScrollView, so a question longer than the
			// fixed header height scrolls instead of being cut off.
			_questionTextView = new TextView ( global::Android.App.Application.Context ) {
				LayoutParameters = new LinearLayout.LayoutParams( ViewGroup.LayoutParams.FillParent, ViewGroup.LayoutParams.WrapContent )
			};
            _questionTextView.SetTextColor(global::Android.Graphics.Color.Black);
			
			_questionNotesScrolling = new ScrollView ( global::Android.App.Application.Context ) {
				LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.FillParent, ViewGroup.LayoutParams.FillParent) {
                    TopMargin = 2.Scaled(),
                    LeftMargin = 10.Scaled(), 
                    RightMargin = 10.Scaled(),
                    BottomMargin = 2.Scaled()
				} 
			};


			// Order matters. The bar is added to this vertical layout before the scroll view, so
			// it sits on top. The buttons appear left to right in the order they are added.
			_questionNotesScrolling.AddView ( _questionTextView );
			_questionBar.AddView ( _questionMenu );
			_questionBar.AddView ( _prevQuestion );
			_questionBar.AddView ( _nextQuestion );
			_questionBar.AddView ( _notes );
			_questionBar.AddView ( _help );
			_questionBar.AddView ( _finish );

			this.AddView ( _questionBar );			
			this.AddView ( _questionNotesScrolling );


			// Handlers are attached only after the layout is built. They read the command
			// properties at click time, so commands bound later still take effect.
			_questionMenu.Click += _questionMenu_Click;
			_prevQuestion.Click += _prevQuestion_Click;
			_nextQuestion.Click += _nextQuestion_Click;
			_notes.Click += _notes_Click;
			_help.Click += _help_Click;
			_finish.Click += _finish_Click;
			
		}

		/// <summary>
		/// Each click handler checks for a null command first because the command properties start
		/// unset until something assigns them. CanExecute is checked next, so a click does nothing
		/// while the command refuses to run.
		/// </summary>
		void _finish_Click ( object sender, EventArgs e ) {
			if ( this.FinishCommand != null && this.FinishCommand.CanExecute () ) {
				this.FinishCommand.Execute ();
			}
		}

		void _help_Click ( object sender, EventArgs e ) {
			if ( this.ShowHelpCommand != null && this.ShowHelpCommand.CanExecute () ) {
				this.ShowHelpCommand.Execute ();
			}
		}

		void _notes_Click ( object sender, EventArgs e ) {
			if ( this.AddNotesCommand != null && this.AddNotesCommand.CanExecute () ) {
				this.AddNotesCommand.Execute ();
			}
		}

		void _nextQuestion_Click ( object sender, EventArgs e ) {
			if ( this.NextQuestionCommand != null && this.NextQuestionCommand.CanExecute () ) {
				this.NextQuestionCommand.Execute ();
			}
		}

		void _prevQuestion_Click ( object sender, EventArgs e ) {
			if ( this.PrevQuestionCommand != null && this.PrevQuestionCommand.CanExecute () ) {
				this.PrevQuestionCommand.Execute ();
			}
		}

		void _questionMenu_Click ( object sender, EventArgs e ) {
			if ( this.ShowQuestionsListCommand != null && this.ShowQuestionsListCommand.CanExecute () ) {
				this.ShowQuestionsListCommand.Execute ();
			}
		}


		#region IQuestionHeader implementation

		public IMvxCommand ShowQuestionsListCommand { get; set; }
		
		/// <summary>
		/// Keeps the backing field and the visible TextView in step, so the getter returns exactly
		/// what is on screen.
		/// </summary>
		public string QuestionText { 
			get { return _questionText; }
			set {
				this._questionText = value;
				this._questionTextView.Text = value;
			}
		}

		
		public IMvxCommand NextQuestionCommand { get; set; }

		
		/// <summary>
		/// True enables the button and tints it with the style's tint colour. False disables it and
		/// greys it with DarkGray, which also stops clicks from reaching NextQuestionCommand. The
		/// styling is reapplied on every assignment, even when the value is unchanged.
		/// </summary>
		public bool NextQuestionEnabled { 
			get { return _nextQuestionEnabled; }
			set {
				this._nextQuestionEnabled = value;
				if ( value ) {
					this._nextQuestion.Enabled = true;
					this._nextQuestion.SetColorFilter ( StyleManager.Instance.ColorTint.ToAndroid () );
				} else {
					this._nextQuestion.Enabled = false;
					this._nextQuestion.SetColorFilter ( global::Android.Graphics.Color.DarkGray );
				}
			}
		}

		
		public IMvxCommand PrevQuestionCommand { get; set; }

		
		/// <summary>
		/// Same enable and tint rules as NextQuestionEnabled, applied to the previous-question
		/// button.
		/// </summary>
		public bool PrevQuestionEnabled {
			get { return _prevQuestionEnabled; }
			set {
				this._prevQuestionEnabled = value;
				if ( value ) {
					this._prevQuestion.Enabled = true;
					this._prevQuestion.SetColorFilter ( StyleManager.Instance.ColorTint.ToAndroid () );
				} else {
					this._prevQuestion.Enabled = false;
					this._prevQuestion.SetColorFilter ( global::Android.Graphics.Color.DarkGray );
				}
			}
		}

		
		/// <summary>
		/// Only the icon changes here, between the notes and notesExists images. The notes button
		/// stays enabled either way, so AddNotesCommand can run whether or not notes exist.
		/// </summary>
		public bool NotesExists { 
			get { return _notesExist; }
			set {
				this._notesExist = value;
				if ( value ) {
					this._notes.SetImageResource ( Resource.Drawable.notesExists );
				} else {
					this._notes.SetImageResource ( Resource.Drawable.notes );
				}
			}
		}

		
		public IMvxCommand AddNotesCommand { get; set; }

		
		/// <summary>
		/// Unlike NotesExists, false disables the help button and greys it. While no help exists,
		/// ShowHelpCommand cannot be triggered by a click.
		/// </summary>
		public bool HelpExists { 
			get { return _helpExists; }
			set {
				this._helpExists = value;
				if ( value ) {
					this._help.Enabled = true;
					this._help.SetColorFilter ( StyleManager.Instance.ColorTint.ToAndroid () );
				} else {
					this._help.Enabled = false;
					this._help.SetColorFilter ( global::Android.Graphics.Color.DarkGray );
				}
			}
		}

		
		public IMvxCommand ShowHelpCommand { get; set; }

		
		public IMvxCommand FinishCommand { get; set; }

		
		public event EventHandler<float> HeightChanged;

		
		public string Caption {
			get;
			set;
		}

		
		public bool IsEnabled {
			get;
			set;
		}

		
		public bool IsVisible {
			get;
			set;
		}

		
		public bool CaptionVisible {
			get;
			set;
		}

		
		public bool AddSeperator {
			get;
			set;
		}
		#endregion
	}
}
