/*
 * Holds XML data as a tree of hashtables: each XMLNode maps names to strings, child nodes or
 * XMLNodeList arrays, and a path of '>'-separated segments walks the tree, with numeric segments
 * picking an entry of a list.
 */
using System;
using System.Collections;

public class XMLNode : Hashtable
{
    public XMLNode()
        : base()
    {
    }

    public XMLNodeList GetNodeList(string path)
    {
        return (this.GetObject(path) as XMLNodeList);
    }

    public XMLNode GetNode(string path)
    {
        return (this.GetObject(path) as XMLNode);
    }

    public string GetValue(string path)
    {
        return (this.GetObject(path) as string);
    }

    /// <summary>
    /// A segment after a list is read as an index; e.g. "root&gt;item&gt;2&gt;title" takes the item
    /// list, entry 2, then its title. A value that is not a list ends the walk at once, even with
    /// segments left, and a missing name gives null.
    /// </summary>
    private object GetObject(string path)
    {
        string[] p = path.Split(new char[] { '>' });
        XMLNode node = this;
        XMLNodeList list = null;
        bool isList = false;
        for (int i = 0; i < p.Length; i++)
        {
            object o;

            if (isList)
            {
                node = (XMLNode)list[int.Parse(p[i])];
                o = node;
                isList = false;
            }
            else
            {
                o = node[p[i]];
                if (o is ArrayList)
                {
                    list = (XMLNodeList)o;
                    isList = true;
                }
                else
                {
                    return o;
                }
            }

        }

        if (isList)
            return list;
        else
            return node;
    }
}


public class XMLNodeList : ArrayList
{
    public XMLNodeList()
        : base()
    {
    }

    /// <summary>
    /// Removes and returns the last node; Remove drops the first matching entry, which is that same
    /// node only if it occurs once.
    /// </summary>
    public XMLNode Pop()
    {
        XMLNode node = (XMLNode)this[this.Count - 1];
        this.Remove(node);

        return node;
    }

    public int Push(XMLNode item)
    {
        this.Add(item);
        // Returns the count after adding, which is the one-based position of the pushed item.
        return this.Count;
    }
}
