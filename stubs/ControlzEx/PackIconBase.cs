// Stand-in for the ControlzEx package (not served here): an icon element that holds its kind;
// it draws no glyph.
using System.Windows;
using System.Windows.Controls;

namespace ControlzEx
{
    public abstract class PackIconBase<TKind> : Control
    {
        public static readonly DependencyProperty KindProperty =
            DependencyProperty.Register(nameof(Kind), typeof(TKind), typeof(PackIconBase<TKind>), new PropertyMetadata(default(TKind)));

        public TKind Kind
        {
            get => (TKind)GetValue(KindProperty);
            set => SetValue(KindProperty, value);
        }
    }
}
