/*
 * Single-document view that reuses every DocumentListModel member and adds none of its own.
 */
namespace Solnoro.WebApp.Areas.cms.Models.Documents
{
    public class DocumentModel : DocumentListModel
    {
    }
}
