using System;
using System.Runtime.Serialization;

using EldaVo.ObjectModel;
using EldaVo.Utils;

namespace EldaVo.Objects
{
	/// <summary>
	/// <see cref="CustomSortReference"/> represents a link to a CustomSort object.
  /// <para/>
  /// It inherits from <see cref="BaseReference"/>.
	/// </summary>
  [Serializable]
  public class CustomSortReference
    : BaseReference, ICustomSortReference
	{
    #region Constructors

    /// <summary>
    /// Initializes the reference.
    /// </summary>
    /// <param name="id">The reference <see cref="ItemKey"/>.</param>
    /// <param name="name">The reference name.</param>
    public CustomSortReference( ItemKey id, string name )
      : base( id, name )
    {
    }

    /// <summary>
    /// Initializes the reference.
    /// </summary>
    /// <param name="id">The last reference <see cref="ItemKey"/>.</param>
    /// <param name="name">The last reference name.</param>
    /// <param name="playField">The play field <see cref="IObjectReference"/>.</param>
    /// <param name="customSortValues">The customSortValues <see cref="ICustomSortValues"/>.</param>
    public CustomSortReference( ItemKey id, string name, IObjectReference playField, ICustomSortValues customSortValues )
      : base( id, name )
    {
      // Both values go through the property setters, so they land in the shared property store and
      // are saved with the object. A null argument is stored as null and replaced by an empty
      // default on first read.
      PlayField                   = playField;
      CustomSortValues            = customSortValues;
    }

    #endregion

    #region ICustomSort implementation

    #region PlayField

    /// <summary>
    /// PlayField reference.
    /// </summary>
    public IObjectReference PlayField
    {
      get
      {
        // Reading never returns null for a missing entry: an empty ObjectReference is created and
        // written back, so a plain read adds the key to the store and it is then saved. The key
        // string must stay identical in getter and setter.
        if ( Properties[ "CustomSort.PlayField" ] == null )
          Properties[ "CustomSort.PlayField" ] = new ObjectReference();
        return Properties[ "CustomSort.PlayField" ] as IObjectReference;
      }
      set
      {
        Properties[ "CustomSort.PlayField" ] = value;
      }
    }
    #endregion

    #region CustomSortValues

    /// <summary>
    /// CustomSortValues
    /// </summary>
    public ICustomSortValues CustomSortValues
    {
      get
      {
        // Same lazy default as PlayField: a missing list is replaced by an empty CustomSortValues
        // and stored, so callers can add values without a null check.
        if (Properties[ "CustomSort.CustomSortValues" ] == null)
          Properties["CustomSort.CustomSortValues"] = new CustomSortValues();
        return Properties[ "CustomSort.CustomSortValues" ] as CustomSortValues;
      }
      set
      {
        Properties[ "CustomSort.CustomSortValues" ] = value;
      }
    }

    #endregion


    #endregion
	}

  /// <summary>
  /// <see cref="CustomSort"/> represents a CustomSort object.
  /// <para/>
  /// It inherits from <see cref="CustomSortReference"/>.
  /// </summary>
  [Serializable]
  public class CustomSort
    : CustomSortReference, ICustomSort
  {
    #region Constructors

    /// <summary>
    /// Initializes the CustomSort.
    /// </summary>
    protected CustomSort()
      : base( new ItemKey( Guid.Empty ), string.Empty)
    {
    }

    /// <summary>
    /// Initializes the CustomSort reference.
    /// </summary>
    /// <param name="id">The CustomSort <see cref="ItemKey"/>.</param>
    /// <param name="name">The CustomSort name.</param>
    public CustomSort( ItemKey id, string name )
      : base( id, name )
    {
    }

    /// <summary>
    /// Initializes the CustomSort reference.
    /// </summary>
    /// <param name="id">The last CustomSort <see cref="ItemKey"/>.</param>
    /// <param name="name">The last CustomSort name.</param>
    /// <param name="playField">The playfield <see cref="IObjectReference"/>.</param>
    /// <param name="customSortValues">The customSortValues <see cref="ICustomSortValues"/>.</param>
    public CustomSort(ItemKey id, string name, IObjectReference playField, ICustomSortValues customSortValues)
      : base( id, name, playField, customSortValues )
    {
    }
    #endregion
  }
}
