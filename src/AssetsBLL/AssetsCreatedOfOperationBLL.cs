/*
 * Declares an empty, stateless class, marked for design-time data binding, that has only a
 * parameterless constructor.
 */
namespace DORSANEX.AssetsBLL
{
    using System.Data.SqlClient;
    using DORSANEX.AssetsDAL;
    using DORSANEX.AssetsModel;
    using System.ComponentModel;

    [DataObject]
    public class AssetsCreatedOfOperationBLL
    {
        public AssetsCreatedOfOperationBLL()
        {
        }

    }
}
