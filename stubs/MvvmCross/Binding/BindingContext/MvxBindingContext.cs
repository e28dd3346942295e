// Stand-in for MvvmCross 4's binding context: the data context (the view model) and the bindings
// made against it. Setting DataContext re-points every registered binding; a binding registered
// later starts from the current DataContext.
// Hook for the platform part: a screen is an IMvxBindingContextOwner whose BindingContext.DataContext
// is its view model; a form joins the screen's context (QuaralinForm.SetBindingContext(owner)).
using System.Collections.Generic;
using MvvmCross.Binding.Bindings;

namespace MvvmCross.Binding.BindingContext
{
    public interface IMvxBindingContextOwner
    {
        IMvxBindingContext BindingContext { get; set; }
    }

    public interface IMvxBindingContext
    {
        object DataContext { get; set; }

        void RegisterBinding(IMvxUpdateableBinding binding);

        void ClearAllBindings();
    }

    public class MvxBindingContext : IMvxBindingContext
    {
        #region Fields

        private readonly List<IMvxUpdateableBinding> _bindings = new List<IMvxUpdateableBinding>();
        private object _dataContext;

        #endregion

        #region Constructor

        public MvxBindingContext()
        {
        }

        public MvxBindingContext(object dataContext)
        {
            _dataContext = dataContext;
        }

        #endregion

        #region Properties

        public object DataContext
        {
            get { return _dataContext; }
            set
            {
                _dataContext = value;
                foreach (var binding in _bindings.ToArray())
                {
                    binding.DataContext = value;
                }
            }
        }

        #endregion

        #region Methods

        public void RegisterBinding(IMvxUpdateableBinding binding)
        {
            _bindings.Add(binding);
            binding.DataContext = _dataContext;
        }

        public void ClearAllBindings()
        {
            foreach (var binding in _bindings)
            {
                binding.Dispose();
            }
            _bindings.Clear();
        }

        #endregion
    }
}
