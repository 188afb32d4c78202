/*
 * Gives circular navigation over a LinkedList: past the last node wraps to the first, before the
 * first wraps to the last, and a lone node returns itself.
 */
namespace Core.Utility.Extensions
{
    using System.Collections.Generic;

    public static class LinkedListExtensions
    {
        public static LinkedListNode<T> NextOrFirst<T>(this LinkedListNode<T> current)
        {
            // Requires the node to still belong to a list, because List is null for a removed
            // node.
            return current.Next ?? current.List.First;
        }

        public static LinkedListNode<T> PreviousOrLast<T>(this LinkedListNode<T> current)
        {
            return current.Previous ?? current.List.Last;
        }
    }
}
