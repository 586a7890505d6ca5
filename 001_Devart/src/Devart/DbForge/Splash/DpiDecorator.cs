/*
 * Declares an empty WPF decorator that adds no behavior of its own.
 */
using System.Windows.Controls;

namespace Devart.DbForge.Splash
{
    public class DpiDecorator : Decorator
    {
    }
}
