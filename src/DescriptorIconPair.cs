/*
 * Pairs a descriptor with an icon and two flags, password lock and read-only, and keeps such pairs
 * in a table keyed by the descriptor's Name. Add builds a pair, stores it and hands it back. Find
 * looks a pair up by the same Name, so two descriptors with equal names map to one entry.
 */
using System;
using System.Drawing;
using System.Collections;
using Agilent.B1500.DataModels;


namespace Agilent.B1500.Test.Creation.ApplicationTest
{
	public class DescriptorIconPair
	{
	    /// <summary>
	    /// Descriptor and Icon are fixed at construction; only the two flags can change afterward.
	    /// </summary>
	    public readonly IDescriptor Descriptor;
	    public readonly Image Icon;
	  private bool passwordLock;
	  private bool readOnly;

	  /// <summary>
	  /// Both flags start false with this constructor.
	  /// </summary>
	  public  DescriptorIconPair(IDescriptor descriptor, Image icon)
		{
	    Descriptor = descriptor;
			Icon = icon;
		  this.passwordLock = false;
		  this.readOnly = false;
		}
    public  DescriptorIconPair(IDescriptor descriptor, Image icon, bool passwordLock, bool readOnly)
    {
      Descriptor = descriptor;
      Icon = icon;
      this.passwordLock = passwordLock;
      this.readOnly = readOnly;
    }

    public bool PasswordLock
    {
      get
      {
        return passwordLock;
      }
      set
      {
        passwordLock = value;
      }
    }
    
    public bool ReadOnly    
    {
      get
      {
        return readOnly;
      }
      set
      {
        readOnly = value;
      }
    }
	}

	public class DescriptorIconPairCollection
	{
	  /// <summary>
	  /// Keys are descriptor names. Hashtable.Add throws ArgumentException when a name is already
	  /// present, so a second Add for the same name fails rather than replacing the pair.
	  /// </summary>
	  private Hashtable table;
		
	  public DescriptorIconPairCollection()
		{
			table = new Hashtable();
		}
    public DescriptorIconPair Add(IDescriptor descriptor, Image icon)
    {
      DescriptorIconPair pair = new DescriptorIconPair(descriptor, icon);
      table.Add(descriptor.Name, pair);
      return pair;
    }
    public DescriptorIconPair Add(IDescriptor descriptor, Image icon, bool passwordLock, bool readOnly)
    {
      DescriptorIconPair pair = new DescriptorIconPair(descriptor, icon, passwordLock, readOnly);
      table.Add(descriptor.Name, pair);
      return pair;
    }

	  public void Clear() {
	    this.table.Clear();
	  }
	  /// <summary>
	  /// Returns null when no pair is stored under this descriptor's name.
	  /// </summary>
	  public DescriptorIconPair Find(IDescriptor descriptor) {
	    string key = descriptor.Name;
	    if(this.table.Contains(key)) {
	      return (DescriptorIconPair)this.table[key];
	    }
	    else {
	      return null;
	    }
	  }
	}
}
