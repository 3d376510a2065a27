/*
 * Adds nothing of its own: every operation comes from NamedTableDAL<DocumentModel>.
 */
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    public sealed class DocumentDAL : NamedTableDAL<DocumentModel>
    {
    }
}
