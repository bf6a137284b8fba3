using System.IO;
using Solnoro.Framework.Data;

namespace Solnoro.Cms.Site.Core
{
    public class TemplateService
    {
        private readonly Repository<PageTemplate> _templates;

        public TemplateService(Repository<PageTemplate> templates)
        {
            _templates = templates;
        }

        /// <summary>
        /// Keeps an uploaded template (a Razor layout) with the site, as a record and as the layout file.
        /// </summary>
        public PageTemplate Import(string name, Stream content)
        {
            string text;
            using (var reader = new StreamReader(content))
                text = reader.ReadToEnd();

            var template = new PageTemplate { Title = name, Content = text };
            _templates.Save(template);

            var path = DataStore.MapPath(template.VirtualPath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return template;
        }
    }
}
