/*
 * Parses comma-separated NMEA-style lines into values keyed by field ID. The constructor reads
 * every DataFieldDefinition in the message definition. Parse splits the line on commas and picks
 * each field by position, joining a second column onto the value for NAVSEC fields.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace SCS_Compactor_2
{
   public class NMEAParser : IDataParser
   {
      private static Char[] _splitter = { ',' };

      public NMEAParser(XElement messageDef)
      {
         // find datafields
         foreach (XElement el in messageDef.Descendants("DataFieldDefinition"))
         {
            // DecodeType, DataFieldPosition and Units must exist for every definition, while
            // UnitsFieldPosition is read only when DecodeType is NAVSEC.
            _datafields.Add(new NMEADataField
            {
               ID = Guid.Parse(el.Attribute("DataFieldDefID").Value),
               Index = Int32.Parse(el.Element("DataFieldPosition").Value),
               Units = el.Element("Units").Value,
               SecondIndex = el.Element("DecodeType").Value == "NAVSEC" ? Int32.Parse(el.Element("UnitsFieldPosition").Value) : null
            });
         }
      }

      public Dictionary<Guid, string> Parse(string lod)
      {
         String[] fields = lod.Split(_splitter);
         var dict = new Dictionary<Guid, string>();

         foreach (NMEADataField df in _datafields)
         {
            // For NAVSEC fields the value and its hemisphere column are joined with no separator,
            // so fields "4807.038" and "N" give "4807.038N".
            if (df.SecondIndex != null)
            {
               // Both the value and the hemisphere must lie within the line.
               if (fields.Length > df.SecondIndex && fields.Length > df.Index)
               {
                  dict.Add(df.ID, fields[df.Index] + fields[(int)df.SecondIndex]);
               }
            }
            else if (fields.Length > df.Index)
            {
               // Unlike in the derived parser, values are kept untrimmed.
               dict.Add(df.ID, fields[df.Index]);
            }
         }
         return dict;
      }

      private List<NMEADataField> _datafields = new List<NMEADataField>();

      private class NMEADataField
      {
         public Guid ID { get; set; }
         public String Units { get; set; }
         public Int32 Index { get; set; }
         public Int32? SecondIndex { get; set; }
      }
   }
}
