namespace Solnoro.Cms.Media.Documents
{
    /// <summary>
    /// The document manager's settings, and how many documents a page lists.
    /// </summary>
    public class DocumentsSettings : MediaSettings
    {
        public DocumentsSettings()
            : base("pdf,doc,docx,xls,xlsx,ppt,pptx,odt,txt,zip", 10 * 1024 * 1024)
        {
            General = new GeneralSection { PageSize = 10 };
        }

        public GeneralSection General { get; set; }

        public class GeneralSection
        {
            public int PageSize { get; set; }
        }
    }
}
