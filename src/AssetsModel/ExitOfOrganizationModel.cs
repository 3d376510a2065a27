/*
 * Pairs a Guid key for one exit-of-organization record with its name.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class ExitOfOrganizationModel
    {
        public Guid GExitOfOrganizationID { get; set; }
        public string ExitOfOrganizationName { get; set; }
    }
}
