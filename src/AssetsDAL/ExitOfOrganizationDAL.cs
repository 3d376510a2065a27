/*
 * Adds nothing of its own: every operation comes from NamedTableDAL<ExitOfOrganizationModel>.
 */
using DORSANEX.AssetsModel;

namespace DORSANEX.AssetsDAL
{
    public sealed class ExitOfOrganizationDAL : NamedTableDAL<ExitOfOrganizationModel>
    {
    }
}
