/*
 * A change to the payment of one asset named by GChattelsID. It carries a name, type code, price,
 * FixDemolYear and FixDemolPrice, and an approval made of OkNo, OkDate and GOkPers. Every date
 * here is kept as a string.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class ChangePayModel
    {
        public Guid GChangePayID { get; set; }
        public string ChangePayName { get; set; }
        public Guid GChattelsID { get; set; }
        public int ChangePayTypeCode { get; set; }
        public string ChangePayDate { get; set; }
        public decimal ChangePayPrice { get; set; }
        public string FixDemolYear { get; set; }
        public decimal FixDemolPrice { get; set; }
        public string OkNo { get; set; }
        public string OkDate { get; set; }
        public Guid GOkPers { get; set; }
        public string Description { get; set; }
    }
}
