/*
 * Declares delegate types for tab changes and window drag positions.
 */
using System.Windows;
using System.Windows.Controls;

namespace RennoLia
{
    public delegate void OnTabChange(int tab);
    public delegate void OnDrag(Point windowLocation);
}
