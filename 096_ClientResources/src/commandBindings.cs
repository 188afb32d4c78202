/*
 * Declares an empty public class CommandBindings with no members.
 */
using System.Windows;
using System.Windows.Controls;

namespace Client.Resources
{
    public class CommandBindings
    {

    }
}
