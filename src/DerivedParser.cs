/*
 * Turns a comma-separated line into values keyed by field ID, but only for fields of derived
 * calculated definitions. The constructor collects each DataFieldDefinition whose parent is one of
 * three derived-definition elements, storing its ID, zero-based position and units. Parse then
 * splits a line on commas and looks up each stored position.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace SCS_Compactor_2
{
   public class DerivedParser : IDataParser
   {
      private static Char[] _splitter = { ',' };

      public DerivedParser(XElement messageDef)
      {
         // find datafields
         foreach (XElement el in messageDef.Descendants("DataFieldDefinition"))
         {
            // Only definitions nested directly under these derived parents are kept, and all
            // others in the message are ignored.
            if (el.Parent.Name == "CalculatedDerivedDataFieldDef" ||
               el.Parent.Name == "CalculatedTWDirDerivedDataFieldDef" ||
               el.Parent.Name == "CalculatedTWSpeedDerivedDataFieldDef")
            {
               // DataFieldDefID, DataFieldPosition and Units must all be present and parse, or
               // construction throws.
               _datafields.Add(new DerivedDataField
               {
                  ID = Guid.Parse(el.Attribute("DataFieldDefID").Value),
                  Index = Int32.Parse(el.Element("DataFieldPosition").Value),
                  Units = el.Element("Units").Value
               });
            }
         }
      }

      public Dictionary<Guid, string> Parse(string lod)
      {
         String[] fields = lod.Split(_splitter);
         var dict = new Dictionary<Guid, string>();

         foreach (DerivedDataField df in _datafields)
         {
            // Positions past the end of the line are skipped, so a short line yields a smaller
            // dictionary rather than an error; for example, "a, b" splits into two fields, so
            // Index 2 is left out.
            if (fields.Length > df.Index)
            {
               // Values are trimmed, and a repeated ID across definitions makes Add throw.
               dict.Add(df.ID, fields[df.Index]?.Trim());
            }
         }
         return dict;
      }

      private List<DerivedDataField> _datafields = new List<DerivedDataField>();

      private class DerivedDataField
      {
         public Guid ID { get; set; }
         public String Units { get; set; }
         public Int32 Index { get; set; }
      }
   }
}
