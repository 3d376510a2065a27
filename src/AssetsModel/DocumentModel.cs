/*
 * A GDocumentID key paired with a DocumentName.
 */
using System;

namespace DORSANEX.AssetsModel
{
    public class DocumentModel
    {
        public Guid GDocumentID { get; set; }
        public string DocumentName { get; set; }
    }
}
