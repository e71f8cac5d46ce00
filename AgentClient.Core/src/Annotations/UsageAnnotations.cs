using System;

#pragma warning disable 1591

namespace AgentClient.Core.Annotations
{
  /// <summary>
  /// Marks a symbol that is reached only implicitly (by reflection, a factory or a designer), so it
  /// must not be taken for unused.
  /// </summary>
  [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
  public sealed class UsedImplicitlyAttribute : Attribute
  {
  }

  /// <summary>
  /// Put on an attribute class: every symbol marked with that attribute counts as used implicitly,
  /// as if it carried <see cref="UsedImplicitlyAttribute"/>.
  /// </summary>
  [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
  public sealed class MeansImplicitUseAttribute : Attribute
  {
  }

  /// <summary>
  /// The marked value (field, property, parameter, return value) is never null.
  /// </summary>
  [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.Property |
    AttributeTargets.Delegate | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
  public sealed class NotNullAttribute : Attribute
  {
  }

  /// <summary>
  /// The items of the marked collection (or the value of the marked task or lazy) are never null.
  /// </summary>
  [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.Property |
    AttributeTargets.Delegate | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
  public sealed class ItemNotNullAttribute : Attribute
  {
  }

  /// <summary>
  /// The marked parameter is a path to a file or folder. Left unsealed: the view, area and
  /// partial-view markers derive from it.
  /// </summary>
  [AttributeUsage(AttributeTargets.Parameter)]
  public class PathReferenceAttribute : Attribute
  {
  }
}
#pragma warning restore 1591
