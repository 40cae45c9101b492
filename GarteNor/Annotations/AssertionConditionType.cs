namespace GarteNor.Annotations
{
  /// <summary>
  /// Values are given explicitly, 0 to 3, so reordering the members does not change them.
  /// </summary>
  public enum AssertionConditionType
  {
    /// <summary>
    /// Specified condition is assumed to be true
    /// </summary>
    IS_TRUE = 0,

    /// <summary>
    /// Specified condition is assumed to be false
    /// </summary>
    IS_FALSE = 1,

    /// <summary>
    /// Specified value is assumed to be null
    /// </summary>
    IS_NULL = 2,

    /// <summary>
    /// Specified value is assumed to be not null
    /// </summary>
    IS_NOT_NULL = 3
  }
}
