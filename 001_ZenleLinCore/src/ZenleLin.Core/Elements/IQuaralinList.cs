using System;
using System.Collections.ObjectModel;
using ZenleLin.Models;

namespace ZenleLin.Core.Elements
{
    using DeviceServices;
    using MvvmCross.Core.ViewModels;

	/// <summary>
	/// Quaralin list.
	/// </summary>
	public interface IQuaralinList<T> : IQuaralinList where T : IQuaralinModelBase
	{
		event EventHandler<T> ItemSelected;

		/// <summary>
		/// Gets or sets the data source.
		/// </summary>
		/// <value>The data source.</value>
		ObservableCollection<T> DataSource { get;set; }

		/// <summary>
		/// Gets or sets the section container.
		/// </summary>
		/// <value>The data source.</value>
		System.Collections.Generic.List<SegmentedList<T>> SegmentedDataSource { get; set; }

        IDbResultSet DbDataSource { get; set; }

		MvxCommand<T> ItemSelectedCommand { get;set;}

        MvxCommand<ClickInfo<T>> ImageClickedCommand { get;set; }

        MvxCommand<ClickInfo<T>> ButtonClickedCommand { get; set; }
    
        MvxCommand<ToggleInfo<T>> ItemToggledCommand { get; set; }
    }

    /// <summary>
    /// Quaralin list.
    /// </summary>
    public interface IQuaralinList : IQuaralinElement
    {
        /// <summary>
        /// Refreshes the completed.
        /// </summary>
        void RefreshCompleted();

        event EventHandler ShouldRefresh;
 
        Int32 Height { get; set; }
    }
}
