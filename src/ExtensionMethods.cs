/*
 * Adds a Refresh extension to WPF UI elements; its body does nothing.
 */
using System;
using System.Windows.Forms;

namespace FentaTra
{
    public static class ExtensionMethods
    {
        public static void Refresh(this System.Windows.UIElement uiElement)
        {
        }

        private static Action EmptyDelegate = delegate() { };
    }
}
