/*
 * List row holding a model as DataContext and a binder that links back to the row, with styling
 * settings. CalculateRowHeight measures a given model at a cell width.
 */
using System;
using ZenleLin.Models;
using ZenleLin.Core.AppServices;

namespace ZenleLin.Core.Rows
{
    public interface IQuaralinListRow<T> where T : class, IQuaralinModelBase, new()
    {
        T DataContext { get; set; }

        IQuaralinListRowBinder<T> Binder { get; set; }

        void SetBackground(Color color);

        double RowHeight { get; }

        Boolean ShowNavImage { get; set; }

        double CalculateRowHeight(T model, double cellWidth);

        Color BorderColor { get; set; }

        double? BorderThickness { get; set; }
	}
}
