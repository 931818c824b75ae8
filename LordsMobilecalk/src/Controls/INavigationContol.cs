/*
 * Contract for controls that expose a read-only enum IdEvent; ButtonCategoryEvent and
 * ImageCategoryEvent implement it.
 */
using System;
namespace LordsMobile_calk.Controls
{
    interface INavigationContol
    {
        Enum IdEvent { get; }
    }
}
