/*
 * Declares a handler type that receives the selected value as an object.
 */
using System;
using System.Windows;

namespace FentaTra.Forms
{
    public delegate void ComboIndexChangedEventHandler(Object selectedValue);
}
