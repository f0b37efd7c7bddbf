/*
 * Keeps TV220 events and free text lines in one XML file under a single Root element, with each
 * event tagged by a unit attribute. The constructor loads the file or creates it, and the
 * XDocument stays in memory. Every method that changes data edits that tree and then rewrites the
 * whole file through Save. Location lookups read a unit's events through GetList and match any
 * event within 0.5 of the requested location.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace FentaTra.TV220Record
{
    public class TV220EventRepository : ITv200Repository
    {
        private XDocument _document;
        private string _fileName;

        public TV220EventRepository(string fileName)
        {
            _fileName = fileName;
            // Must run before any other method, since every method reads _document.
            CreateIfFileDoesNotExist(fileName);
        }

        public string Unit { get; set; }

        public List<TV220Event> GetList(XDocument doc, string unit)
        {
            List<TV220Event> nodes = new List<TV220Event>();
            
            // Reads _document, not the doc argument, and matches the whole unit name; an event
            // without a unit attribute throws.
            var query = from tv220Event in _document.Descendants("TV220Event")
                        where tv220Event.Attribute("unit").Value == unit
                        select tv220Event;
            TV220Event temp;
            foreach (XElement node in query)
            {
                temp = new TV220Event();
                temp.EventLocation = (float)node.Element("Location");
                // EventType is stored as the enum name written by Insert; a name that is not a
                // TV220EventType member makes Enum.Parse throw.
                temp.EventType = (TV220EventType)Enum.Parse(typeof(TV220EventType), node.Element("EventType").Value);
                temp.EventReturnLoss = Convert.ToUInt16(node.Element("EventReturnLoss").Value);
                temp.ReturnLoss = Convert.ToUInt16(node.Element("ReturnLoss").Value);
                nodes.Add(temp);
            }
            return nodes;
        }

        public void CreateIfFileDoesNotExist(string fileName)
        {
            FileInfo fi = new FileInfo(fileName);
            try
            {
                if (fi.Exists)
                {
                    _document = XDocument.Load(fileName);
                }
                else
                {
                    CreateUserXmlFile(fileName);
                }
            }
            catch (Exception)
            {
            }
        }

        private void CreateUserXmlFile(string fileName)
        {
            // A null or empty name returns without writing a file, so _document is not set.
            if (string.IsNullOrEmpty(fileName)) return;
            XDocument xdoc = new XDocument(
                new XDeclaration("1.0", "UTF-8", "yes"),
                new XElement("Root")
                );
            xdoc.Save(fileName);
            // Reloads the file just saved, so _document holds what is on disk: the declaration and
            // an empty Root.
            _document = XDocument.Load(fileName);
        }

        public bool GetEventByLocation(float location, string unit)
        {
            List<TV220Event> nodes = GetList(_document, unit);
            foreach (TV220Event node in nodes)
            {
                float temp = Math.Abs(location - node.EventLocation);
                // The match is strictly less than 0.5. For example, with an event at 12.0, a query
                // at 12.3 gives 0.3 and returns true, but a query at 12.5 gives exactly 0.5 and
                // returns false.
                if (temp < 0.5)
                {
                    return true;
                }
            }
            return false;
        }

        public TV220Event GetTV220Event(float key, string unit)
        {
            List<TV220Event> nodes = GetList(_document, unit);
            // Find returns the first match in document order, or the default value when nothing is
            // within 0.5.
            TV220Event eve = nodes.Find(delegate(TV220Event x) { return Math.Abs(x.EventLocation - key) < 0.5; });
            return eve;
        }

        public void Insert(TV220Event evt, string unit)
        {
            // Child element names must match the ones GetList reads. The new event is written to
            // disk at once.
            _document.Root.Add(
               new XElement("TV220Event",
               new XAttribute("unit", unit),
               new XElement("Location", evt.EventLocation),
                   new XElement("EventType", evt.EventType),
                    new XElement("ReturnLoss", evt.ReturnLoss),
             new XElement("EventReturnLoss", evt.EventReturnLoss)
               ));
            Save();
        }

        public void Delete(float eve, string unit)
        {
            try
            {
                // Takes the first event near the location in the given unit, matched by whole name
                // as in GetList. No match makes First throw, which is reported in a message box.
                var query = _document.Root.Elements("TV220Event").Where(i => { return Math.Abs((float)i.Element("Location") - eve) < 0.5 && i.Attribute("unit").Value == unit; }).First();
                query.Remove();
            }
            catch (Exception exe)
            {
                MessageBox.Show(exe.ToString());
            }           
            // Save runs even when the removal failed.
            Save();
        }

        public void InsertText(string text)
        {
            if (string.IsNullOrEmpty(text)) return;
            // Each call adds a separate Text element; earlier text is kept until DeleteText runs.
            _document.Root.Add(
                    new XElement("Text", text)
                );
            Save();
        }

        public void DeleteText()
        {
            // ToList copies the matches first, so removing nodes does not change the sequence
            // being iterated.
            var query = (from el in _document.Root.Elements("Text")
                         select el).ToList();
            foreach (XElement node in query)
            {
                node.Remove();
            }
            Save();
        }

        public string[] LoadText()
        {
            // Returns null, not an empty array, when no Text element exists.
            if (_document.Root.Element("Text") == null)
            {
                return null;
            }

            var query = (from el in _document.Root.Elements("Text")
                         select el).ToList();
            IList<string> newStringArr = new List<string>();
            foreach (XElement node in query)
            {
                newStringArr.Add(node.Value);
            }

            return newStringArr.ToArray<string>();
        }

        public void Save()
        {
            _document.Save(_fileName);
        }
    }
}
