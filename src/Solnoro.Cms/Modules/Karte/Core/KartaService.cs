/*
 * Looks up, searches, saves and deletes map points through one repository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solnoro.Framework.Data;

namespace Solnoro.Cms.Modules.Karte.Core
{
    public class KartaService
    {
        private readonly Repository<Karta> _karte;

        public KartaService(Repository<Karta> karte)
        {
            _karte = karte;
        }

        public Karta GetById(Guid id)
        {
            return _karte.GetById(id);
        }

        public IEnumerable<Karta> Search(KartaQuery query)
        {
            // A null or empty Category drops the label test; otherwise a point matches when any of
            // its labels has exactly that alias. The result is paged by the same query and
            // returned without ToList.
            var karte = _karte.All.Where(x => x.Title.Like(query.Title) && x.Summary.Like(query.Summary)
                && (string.IsNullOrEmpty(query.Category) || x.Labels.Any(l => l.Alias == query.Category)));
            return karte.Page(query);
        }

        public void Save(Karta karta)
        {
            _karte.Save(karta);
        }

        public void Delete(Karta karta)
        {
            _karte.Delete(karta);
        }
    }
}
