/*
 * Checks NMEAParser, which splits a sentence on commas, with the tag as part 0, and keys each part
 * at DataFieldPosition by field id. NAVSEC fields get the part at UnitsFieldPosition appended, and
 * a field is left out when any position it needs lies past the line end.
 */
using System;
using System.Xml.Linq;
using SCS_Compactor_2;
using Xunit;

namespace SCS_Compactor_2.Tests
{
   public class NMEAParserTests
   {
      private static readonly Guid Plain = new Guid("00000000-0000-0000-0000-000000000001");
      private static readonly Guid Latitude = new Guid("00000000-0000-0000-0000-000000000002");

      /// <summary>
      /// UnitsFieldPosition is added only when given, so ASCII fields in these tests carry no
      /// hemisphere position.
      /// </summary>
      private static XElement Field(Guid id, Int32 position, String decodeType, Int32? unitsPosition = null)
      {
         var el = new XElement("DataFieldDefinition", new XAttribute("DataFieldDefID", id),
            new XElement("DataFieldPosition", position),
            new XElement("Units", "none"),
            new XElement("DecodeType", decodeType));
         if (unitsPosition != null)
         {
            el.Add(new XElement("UnitsFieldPosition", unitsPosition));
         }
         return el;
      }

      [Fact]
      public void Parse_ReadsPlainFieldAndJoinsNavsecWithHemisphere()
      {
         var parser = new NMEAParser(new XElement("Message",
            Field(Plain, 5, "ASCII"),
            Field(Latitude, 1, "NAVSEC", 2)));

         // Split on commas, $GPGLL is part 0, 4916.45 is part 1, N is part 2 and " 225444 " is
         // part 5.
         var result = parser.Parse("$GPGLL,4916.45,N,12311.12,W, 225444 ,A");

         // Unlike the derived and serial parsers, plain values keep their surrounding spaces.
         Assert.Equal(" 225444 ", result[Plain]);
         Assert.Equal("4916.45N", result[Latitude]);
      }

      [Fact]
      public void Parse_LeavesOutFieldsPastTheLineEnd()
      {
         var parser = new NMEAParser(new XElement("Message",
            Field(Plain, 7, "ASCII"),
            Field(Latitude, 1, "NAVSEC", 2)));

         // Only parts 0 and 1 exist, so position 7 is out of range, and the latitude value at 1
         // lacks its hemisphere at 2.
         Assert.Empty(parser.Parse("$GPGLL,4916.45"));

         // A hemisphere placed before its value: both positions must lie within the line.
         var hemisphereFirst = new NMEAParser(new XElement("Message", Field(Latitude, 3, "NAVSEC", 2)));
         Assert.Equal("7.5N", hemisphereFirst.Parse("$GPXXX,a,N,7.5")[Latitude]);
         // The hemisphere at part 2 exists but the value at part 3 does not, so nothing is
         // returned.
         Assert.Empty(hemisphereFirst.Parse("$GPXXX,a,N"));
      }
   }
}
