/*
 * Detail form of a document, adding nothing to DocumentListModel but mapped from DocumentItem
 * separately.
 */
namespace Solnoro.WebApp.Areas.Solnoro.Models.Documents {
    public class DocumentModel : DocumentListModel {
    }
}
