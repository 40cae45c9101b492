using System;

namespace GarteNor.Annotations
{
  /// <summary>
  /// Default is Itself, value 1.
  /// </summary>
  [Flags]
  public enum ImplicitUseTargetFlags
  {
    Default = Itself,
    Itself = 1,
    /// <summary>
    /// Means that the members of the entity (class, f.e.) marked with such an attribute are used implicitly
    /// (usually, via reflection).
    /// </summary>
    Members = 2,
    WithMembers = Itself | Members
  }

  [Flags]
  public enum ImplicitUseKindFlags
  {
    /// <summary>
    /// Default combines Access, Assign and InstantiatedWithFixedConstructorSignature, value 7.
    /// </summary>
    Default = Access | Assign | InstantiatedWithFixedConstructorSignature,
    Access = 1,
    Assign = 2,
    InstantiatedWithFixedConstructorSignature = 4,
    InstantiatedNoFixedConstructorSignature = 8
  }

  [Flags]
  public enum CollectionAccessType
  {
    None = 0,
    Read = 1,
    ModifyExistingContent = 2,
    /// <summary>
    /// UpdatedContent is 6 and includes the ModifyExistingContent bit, so a test for that bit also
    /// matches it.
    /// </summary>
    UpdatedContent = ModifyExistingContent | 4
  }
}
