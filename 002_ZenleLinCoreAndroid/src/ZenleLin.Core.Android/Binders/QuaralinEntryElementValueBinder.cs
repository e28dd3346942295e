using System;
using MvvmCross.Binding.Bindings.Target;
using ZenleLin.Core.Android.Elements;

namespace ZenleLin.Core.Android.Binders
{
    /// <summary>
    /// Binds the Value of an entry element both ways: the bound value is shown in the entry, and what the user
    /// types (the element's ValueChanged) goes back to the source.
    /// </summary>
    public class QuaralinEntryElementValueBinder : MvxTargetBinding
    {
        #region Constructor

        public QuaralinEntryElementValueBinder(QuaralinEntryElement element)
            : base(element)
        {
        }

        #endregion

        #region Properties

        public override Type TargetType
        {
            get { return typeof(string); }
        }

        private QuaralinEntryElement Element
        {
            get { return (QuaralinEntryElement)Target; }
        }

        #endregion

        #region Methods

        public override void SetValue(object value)
        {
            Element.Value = value?.ToString();
        }

        public override void SubscribeToEvents()
        {
            Element.ValueChanged += Element_ValueChanged;
        }

        private void Element_ValueChanged(object sender, EventArgs e)
        {
            FireValueChanged(Element.Value);
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                Element.ValueChanged -= Element_ValueChanged;
            }
            base.Dispose(isDisposing);
        }

        #endregion
    }
}
