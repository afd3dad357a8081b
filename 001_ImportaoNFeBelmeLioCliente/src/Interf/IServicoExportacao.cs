/*
 * Declares an empty internal class with no members or behavior.
 */
namespace 랫
{
  internal class IServicoExportacao
  {
  }
}
