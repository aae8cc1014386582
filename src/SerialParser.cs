/*
 * Cuts values out of fixed-column text lines by character range. The constructor reads a start and
 * end position for every DataFieldDefinition, and Parse takes the substring between them for each
 * field, keyed by its ID.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace SCS_Compactor_2
{
   public class SerialParser : IDataParser
   {
      private class SerialDataField
      {
         public Guid ID { get; set; }
         public String Units { get; set; }
         public int StartCharPosition { get; set; }
         public int EndCharPosition { get; set; }
      }

      private List<SerialDataField> _datafields = new List<SerialDataField>();

      public SerialParser(XElement messageDef)
      {
         // find datafields
         foreach (XElement el in messageDef.Descendants("DataFieldDefinition"))
         {
            _datafields.Add(new SerialDataField
            {
               ID = Guid.Parse(el.Attribute("DataFieldDefID").Value),
               StartCharPosition = Int32.Parse(el.Element("StartCharPosition").Value),
               EndCharPosition = Int32.Parse(el.Element("EndCharPosition").Value),
               Units = el.Element("Units")?.Value
            });
         }
      }

      public Dictionary<Guid, string> Parse(string lod)
      {
         var dict = new Dictionary<Guid, string>();

         foreach (SerialDataField fld in _datafields)
         {
            // Only the end is checked against the line length, so a line shorter than a field's
            // end position simply omits that field.
            if (lod.Length >= fld.EndCharPosition)
            {
               // The end position is exclusive: start 5 and end 10 take the five characters at
               // indexes 5 to 9, which are then trimmed.
               dict.Add(fld.ID, lod.Substring(fld.StartCharPosition, fld.EndCharPosition - fld.StartCharPosition).Trim());
            }
         }
         return dict;
      }
   }
}
