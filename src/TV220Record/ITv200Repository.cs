/*
 * Contract for a per-unit store of TV220Event records: reading them from an XDocument, inserting
 * them, looking up and deleting by a Single key, creating a file on demand, and handling separate
 * text and saving.
 */
using System;
using System.Xml.Linq;
using System.Collections.Generic;

namespace FentaTra.TV220Record
{
    public interface ITv200Repository
    {
        String Unit
        {
            get;
            set;
        }
        Boolean GetEventByLocation(Single location, String unit);
        List<TV220Event> GetList(XDocument doc, String unit);
        void Insert(TV220Event evt, String unit);
        void Delete(Single eve, String unit);
        void CreateIfFileDoesNotExist(String fileName);
        void InsertText(String text);
        void Save();
        void DeleteText();
        String[] LoadText();
    }
}
