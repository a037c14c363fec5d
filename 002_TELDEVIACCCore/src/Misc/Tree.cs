/*
 * Keeps a forest of named paths. Each hierarchy list runs from a root name down through child
 * names, and a blank element after the first ends the path there. AddNewItem creates missing nodes
 * along a path, and IsTraversalPresent tells whether a path exists. GetAllChildrenAtTraversal
 * lists the children under a path, each with its own child count.
 */
using System;
using System.Collections.Generic;

namespace TELDEVIA.CC.Core.Misc
{
  public class Tree
  {
    private Dictionary<string, TreeNode> _root = new Dictionary<string, TreeNode>();

    public void ClearTree()
    {
      _root = new Dictionary<string, TreeNode>();
    }

    /// <summary>
    /// hierarchy needs at least one element, since Queue.Peek throws on an empty queue; the first
    /// element becomes a root key even if blank. Adding ["A", "B", "", "C"] creates A with child B
    /// and ignores C.
    /// </summary>
    public void AddNewItem(List<string> hierarchy)
    {
      Queue<string> traversal = new Queue<string>(hierarchy);
      if (!_root.ContainsKey(traversal.Peek()))
      {
        _root[traversal.Peek()] = new TreeNode(traversal.Peek());
      }
      TreeNode pointer = _root[traversal.Dequeue()];
      while (traversal.Count != 0)
      {
        string layer = traversal.Dequeue();
        if (String.IsNullOrWhiteSpace(layer))
          break;
        TreeNode newTreeNode = pointer.GetChild(layer);
        if (newTreeNode == null)
        {
          pointer.AddChild(layer);
          pointer = pointer.GetChild(layer);
        }
        else
        {
          pointer = pointer.GetChild(layer);
        }
      }
    }

    /// <summary>
    /// Returns true when every element up to the first blank one names an existing node. After the
    /// add above, ["A", "B"] and ["A", "", "Z"] are true; ["A", "X"] is false at the missing name.
    /// </summary>
    public bool IsTraversalPresent(List<string> hierarchy)
    {
      Queue<string> traversal = new Queue<string>(hierarchy);
      if (!_root.ContainsKey(traversal.Peek()))
      {
        return false;
      }
      TreeNode pointer = _root[traversal.Dequeue()];
      if (traversal.Count <= 0)
      {
        return true;
      }
      while (traversal.Count != 0)
      {
        string layer = traversal.Dequeue();
        if (String.IsNullOrWhiteSpace(layer))
          return true;
        TreeNode newTreeNode = pointer.GetChild(layer);
        if (newTreeNode == null)
        {
          return false;
        }
        else
        {
          pointer = pointer.GetChild(layer);
        }
        if (traversal.Count == 0)
          return true;
      }
      return false;
    }

    /// <summary>
    /// An empty hierarchy returns every root with its child count, and a missing root or child
    /// gives an empty list. Otherwise it returns the children of the last node reached, stopping at
    /// a blank element.
    /// </summary>
    public List<Tuple<string, int>> GetAllChildrenAtTraversal(List<string> hierarchy)
    {
      if (hierarchy.Count == 0)
      {
        List<Tuple<string, int>> nameCount = new List<Tuple<string, int>>();
        foreach (var name in _root)
        {
          nameCount.Add(new Tuple<string, int>(name.Key, _root[name.Key].GetCountOfChildren()));
        }
        return nameCount;
      }
      Queue<string> traversal = new Queue<string>(hierarchy);
      if (!_root.ContainsKey(traversal.Peek()))
      {
        return new List<Tuple<string, int>>();
      }
      TreeNode pointer = _root[traversal.Dequeue()];
      if (traversal.Count == 0)
      {
        return pointer.GetChildrenNames();
      }
      while (traversal.Count != 0)
      {
        string layer = traversal.Dequeue();
        if (String.IsNullOrWhiteSpace(layer))
          return pointer.GetChildrenNames();
        TreeNode newTreeNode = pointer.GetChild(layer);
        if (newTreeNode == null)
        {
          return new List<Tuple<string, int>>();
        }
        else
        {
          pointer = pointer.GetChild(layer);
        }
        if (traversal.Count == 0)
        {
          return pointer.GetChildrenNames();
        }
      }
      return new List<Tuple<string, int>>();
    }
  }

  /// <summary>
  /// Holds children keyed by name. AddChild uses Dictionary.Add, which throws on a duplicate key;
  /// AddNewItem avoids that by checking GetChild first.
  /// </summary>
  class TreeNode
  {
    private readonly string name;

    private Dictionary<string, TreeNode> children = new Dictionary<string, TreeNode>();

    public TreeNode(string payload)
    {
      name = payload;
    }

    internal TreeNode GetChild(string query)
    {
      if (children.ContainsKey(query))
      {
        return children[query];
      }
      return null;
    }

    internal List<Tuple<string, int>> GetChildrenNames()
    {
      List<Tuple<string, int>> nameCount = new List<Tuple<string, int>>();
      foreach (var name in children)
      {
        nameCount.Add(new Tuple<string, int>(name.Key, children[name.Key].GetCountOfChildren()));
      }
      return nameCount;
    }

    public string GetName()
    {
      return name;
    }

    internal int GetCountOfChildren()
    {
      return children.Count;
    }

    public void AddChild(string newLayer)
    {
      children.Add(newLayer, new TreeNode(newLayer));
    }
  }
}
