using System;
namespace Controls
{
    interface INavigationContol
    {
        Enum IdEvent { get; }
    }
}
