/*
 * Tree node with change notification for binding. Children are kept in a private observable
 * collection and exposed through a read-only wrapper, so only AddChildNode and ClearChildNodes can
 * change them, and bound views still see those changes.
 */
namespace Client.WallController.Sources.Tags;

using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Client.WallController.Annotations;
using Interfaces;

public class TreeNode : ITreeNode
{
    public event PropertyChangedEventHandler? PropertyChanged;

    private readonly ObservableCollection<ITreeNode> childNodes = new();
    private bool isExpanded;
    private bool isSelected;
    private bool isChecked;

    public TreeNode(string nodeName)
    {
        NodeName = nodeName;
        // The wrapper reflects later changes to childNodes. It is created once and never replaced.
        ChildNodes = new(childNodes);
    }

    public ReadOnlyObservableCollection<ITreeNode> ChildNodes { get; }
    public ITreeNode? ParentNode { get; private set; }
    public string NodeName { get; }

    /// <summary>
    /// Notifies on every assignment, even when the value is unchanged.
    /// </summary>
    public bool IsExpanded
    {
        get => isExpanded;
        set
        {
            isExpanded = value;
            OnPropertyChanged(nameof(IsExpanded));
        }
    }

    public virtual bool IsSelected
    {
        get => isSelected;
        set
        {
            isSelected = value;
            OnPropertyChanged(nameof(IsSelected));
        }
    }

    /// <summary>
    /// Unlike IsExpanded and IsSelected, this property notifies only on a real change.
    /// </summary>
    public virtual bool IsChecked
    {
        get => isChecked;
        set
        {
            if (isChecked == value)
            {
                return;
            }
            isChecked = value;
            OnPropertyChanged(nameof(IsChecked));
        }
    }

    /// <summary>
    /// Sets the child's ParentNode after adding it. ClearChildNodes does not reset ParentNode on
    /// the removed children.
    /// </summary>
    public void AddChildNode(TreeNode childNode)
    {
        childNodes.Add(childNode);
        childNode.ParentNode = this;
    }

    public void ClearChildNodes()
    {
        childNodes.Clear();
    }

    [NotifyPropertyChangedInvocator]
    public virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
