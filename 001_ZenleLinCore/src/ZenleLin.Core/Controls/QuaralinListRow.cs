/*
 * Base class for list rows bound to a model type T. Each row resolves a control factory and gets
 * its own content container; subclasses build their controls in LoadView and add them through
 * AddChild. Row height defaults to the fixed RowHeight a subclass declares, and CalculateRowHeight
 * can be overridden when the height depends on the model or the cell width.
 */
using ZenleLin.Core.Rows;
using ZenleLin.Models;
using MvvmCross.Platform;
using ZenleLin.Core.AppServices;

namespace ZenleLin.Core.Controls
{
    public abstract class QuaralinListRow<T> where T : class, IQuaralinModelBase, new()
    {
        private IQuaralinControlFactory _controlFactory;
        private IQuaralinContentContainer _container;
        private bool _showNavImage;
                
        public QuaralinListRow()
        {
            // Both come from the MvvmCross container in the constructor, so the factory and
            // container types must be registered before any row is created.
            _controlFactory = Mvx.Resolve<IQuaralinControlFactory>();
            _container = Mvx.Create<IQuaralinContentContainer>();
        }

        public string BorderColorBindingProperty { get; set; }

        protected IQuaralinControlFactory ControlFactory
        {
            get { return _controlFactory; }
        }
        protected void AddChild(IQuaralinControl control)
        {
            _container.AddChild(control);
        }

        public IQuaralinContentContainer ContentContainer
        {
            get { return _container; }
        }

        /// <summary>
        /// The default ignores the model and the width and returns RowHeight.
        /// </summary>
        public virtual double CalculateRowHeight(T model, double cellWidth)
        {
            return RowHeight;
        }

        public bool ShowNavImage
        {
            get
            {
                return _showNavImage;
            }
            set
            {
                _showNavImage = value;
            }
        }

        public Color BorderColor { get; set; }
        public double? BorderThickness { get; set; }

        public void SetBackground(Color color)
        {
        }

        public IQuaralinListRowBinder<T> Binder { get; set; }

        public abstract void LoadView();
        public abstract double RowHeight { get; }
    }
}
