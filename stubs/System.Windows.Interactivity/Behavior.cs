// Stand-in for System.Windows.Interactivity (not served here): a behaviour that is attached to one
// element, which it can reach as AssociatedObject between OnAttached and OnDetaching.
namespace System.Windows.Interactivity
{
    public abstract class Behavior<T> : DependencyObject
        where T : DependencyObject
    {
        protected T AssociatedObject { get; private set; }

        public void Attach(DependencyObject dependencyObject)
        {
            this.AssociatedObject = (T)dependencyObject;
            this.OnAttached();
        }

        public void Detach()
        {
            this.OnDetaching();
            this.AssociatedObject = null;
        }

        protected virtual void OnAttached()
        {
        }

        protected virtual void OnDetaching()
        {
        }
    }
}
