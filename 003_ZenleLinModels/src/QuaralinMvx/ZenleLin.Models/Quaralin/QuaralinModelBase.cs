/*
 * Abstract base for models that raise property-change notifications through MvvmCross and track
 * validation errors for each property. The Set overloads assign a backing field and raise
 * PropertyChanged only when the value actually differs. The error methods keep a dictionary from
 * property name to error list, and raise ErrorsChanged for each affected name. Subclasses can
 * override Validate to record failures through AddError. HasErrors and IsValid depend only on
 * whether any property still has an entry.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Linq.Expressions;
using Newtonsoft.Json;

using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;

namespace ZenleLin.Models
{
    public abstract class  QuaralinModelBase : MvxNotifyPropertyChanged, INotifyPropertyChanged, INotifyDataErrorInfo, IQuaralinModelBase
    {
        /// <summary>
        /// Reads the name from a lambda such as () =&gt; Name. The body must be a member access to
        /// a property, otherwise an ArgumentException is thrown, so a field access like () =&gt;
        /// _name fails the PropertyInfo check.
        /// </summary>
        protected static string GetPropertyName<T>(Expression<Func<T>> propertyExpression)
        {
            if(propertyExpression == null)
                throw new ArgumentNullException("propertyExpression");

            var me = propertyExpression.Body as MemberExpression;

            if(me == null)
                throw new ArgumentException("Invalid argument","propertyExpression");

            var pi = me.Member as System.Reflection.PropertyInfo;

            if(pi == null)
                throw new ArgumentException("Argument is not a property","propertyExpression");

            return pi.Name;
        }

        public static bool IsInDesignModeStatic
        {
            get  
            { 
                return false;  
            }
        }

        protected QuaralinModelBase ()
        {
        }

        /// <summary>
        /// Assigns and raises PropertyChanged only when EqualityComparer&lt;T&gt;.Default sees a
        /// difference, and returns true when the field changed. With field 3 and newValue 3 it
        /// returns false and raises nothing.
        /// </summary>
        protected bool Set<T>(string propertyName, ref T field, T newValue = default(T), bool broadcast = false)
        {
            if (EqualityComparer<T>.Default.Equals(field, newValue))
            {
                return false;
            }
            
            field = newValue;
            
            RaisePropertyChanged(propertyName);
            
            return true;
        }


        /// <summary>
        /// Works like the overload above, but the compiler supplies the calling member's name, so a
        /// property setter can call it without passing a string.
        /// </summary>
        protected bool Set<T>(ref T field, T newValue = default(T), bool broadcast = false, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, newValue))
            {
                return false;
            }
            
            field = newValue;
            
            RaisePropertyChanged(propertyName);
            
            return true;
        }


        /// <summary>
        /// A key exists only while its list holds at least one error, because RemoveError drops
        /// emptied lists; HasErrors relies on this.
        /// </summary>
        Dictionary<string, List<ValidationError>> _errors = new Dictionary<string, List<ValidationError>>();

        /// <summary>
        /// Called from a property, the name defaults to that property; adding the same error twice
        /// stores it twice.
        /// </summary>
        public void AddError(ValidationError error, [CallerMemberName] string propertyName = null)
        {
            if (_errors.ContainsKey(propertyName))
            {
                var l = _errors[propertyName];
                l.Add(error);
            }
            else
            {
                var l = new List<ValidationError>();
                l.Add(error);
                _errors.Add(propertyName, l);
            }

            if (ErrorsChanged != null)
            {
                ErrorsChanged (this, new DataErrorsChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// If the property has an entry, ErrorsChanged fires even when the given error was not in
        /// its list; if it has no entry, nothing happens.
        /// </summary>
        public void RemoveError (ValidationError error, [CallerMemberName] string propertyName = null)
        {
            if (_errors.ContainsKey(propertyName))
            {
                var l = _errors[propertyName];
                if (l.Contains (error)) 
                {
                    l.Remove (error);
                }
                if (!l.Any())
                {
                    _errors.Remove (propertyName);
                }
                if (ErrorsChanged != null)
                {
                    ErrorsChanged (this, new DataErrorsChangedEventArgs(propertyName));
                }
            }
        }

        public void ClearErrors()
        {
            // Keys are copied before clearing so each property that had errors can still be
            // notified afterwards.
            var keys = this._errors.Keys.ToList ();
            this._errors.Clear ();
            if (ErrorsChanged != null)
            {
                foreach (var key in keys)
                {
                    ErrorsChanged (this, new DataErrorsChangedEventArgs(key));
                }
            }
        }

        public virtual void Validate()
        {

        }

        public event EventHandler<System.ComponentModel.DataErrorsChangedEventArgs> ErrorsChanged;

        public System.Collections.IEnumerable GetErrors (string propertyName)
        {
            // Returns the stored list itself, or null for a name with no errors.
            if (_errors.ContainsKey(propertyName))
                return _errors[propertyName];
            else
                return null;
        }

        public bool HasErrors
        {
            get { return _errors.Count > 0; }
        }

        public bool IsValid
        {
            get { return !this.HasErrors; }
        }
    }
}
