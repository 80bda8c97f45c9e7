/*
 * Declares a class with no members in the SDK namespace.
 */
namespace MyShapes.SDK
{
  public class ShapeRotateContext
  {
  }
}
