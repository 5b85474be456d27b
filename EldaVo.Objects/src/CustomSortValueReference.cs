using System;

using EldaVo.ObjectModel;

namespace EldaVo.Objects
{
  /// <summary>
  /// <see cref="CustomSortValueReference"/> represents a link to a CustomSortValue object.
  /// <para/>
  /// It inherits from <see cref="BaseReference"/>.
  /// </summary>
  [Serializable]
  public class CustomSortValueReference
    : BaseReference, ICustomSortValueReference
  {
    #region Properties

    #region SortValue

    /// <summary>
    /// The sortValue to compare with CustomSort.
    /// </summary>
    public string SortValue
    {
      // No default is created here, unlike the CustomSort properties, so a missing entry reads as
      // null. The one-argument constructor stores an empty string instead.
      get { return Properties[ "CustomSortValue.SortValue" ] as string; }
      set { Properties[ "CustomSortValue.SortValue" ] = value; }
    }
    #endregion

    #endregion

    #region Constructors

    /// <summary>
    /// Initializes the reference.
    /// </summary>
    /// <param name="id">The reference <see cref="ItemKey"/>.</param>
    public CustomSortValueReference( ItemKey id )
      : this( id, string.Empty )
    {
    }

    /// <summary>
    /// Initializes the reference.
    /// </summary>
    /// <param name="id">The reference <see cref="ItemKey"/>.</param>
    /// <param name="sortValue">The sortValue to compare with CustomSort</param>
    public CustomSortValueReference( ItemKey id, string sortValue )
      : base( id, string.Empty ) //Es wird der Name nicht gespeichert
    {
      // Set through the property so the value lives in the property store. Both constructors pass
      // an empty name, which leaves SortValue as the only data that tells these objects apart.
      SortValue            = sortValue;
    }

    #endregion

    #region ICloneable Member

    /// <summary>
    /// Creates a copy.
    /// </summary>
    /// <returns>The copy as new CustomSortValueReference</returns>
    public object Clone()
    {
      // The shallow copy is only read for SortValue. The returned object is built anew through the
      // constructor, so it shares no property store with the original and carries nothing but
      // SortValue.
      ICustomSortValueReference reference = (CustomSortValueReference) MemberwiseClone();

      // set a invalid key, because object are unique in the playfield
      return new CustomSortValueReference( 
        new ItemKey( Guid.Empty ), 
        reference.SortValue );
    }

    #endregion
  }

  /// <summary>
  /// <see cref="CustomSortValue"/> represents a CustomSortValue object.
  /// <para/>
  /// It inherits from <see cref="CustomSortValueReference"/>.
  /// </summary>
  [Serializable]
  public class CustomSortValue
    : CustomSortValueReference, ICustomSortValue
  {
    #region Constructors

    /// <summary>
    /// Initializes the CustomSortValue.
    /// </summary>
    /// <param name="id">The CustomSortValue <see cref="ItemKey"/>.</param>
    public CustomSortValue( ItemKey id )
      : base( id )
    {
    }

    /// <summary>
    /// Initializes the CustomSortValue.
    /// </summary>
    /// <param name="id">The CustomSortValue <see cref="ItemKey"/>.</param>
    /// <param name="sortValue">The sortValue to compare with CustomSort.</param>
    public CustomSortValue( ItemKey id, string sortValue )
      : base( id, sortValue )
    {
    }

    #endregion

    #region ICloneable Member

    /// <summary>
    /// Creates a copy.
    /// </summary>
    /// <returns>The copy as new ICustomSortValue</returns>
    public new object Clone()
    {
      // set a invalid key, because object are unique in the playfield
      return new CustomSortValue( new ItemKey( Guid.Empty ), SortValue );
    }

    #endregion

  }
}
