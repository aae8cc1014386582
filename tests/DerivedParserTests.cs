/*
 * Checks that DerivedParser splits a line on commas and maps each part, by its zero-based
 * DataFieldPosition, to the field id as a trimmed string. Only fields nested in the three
 * calculated derived wrappers are read.
 */
using System;
using System.Xml.Linq;
using SCS_Compactor_2;
using Xunit;

namespace SCS_Compactor_2.Tests
{
   public class DerivedParserTests
   {
      /// <summary>
      /// Builds a minimal field definition; its id becomes the Guid key in the parse result and its
      /// position picks the comma-separated part.
      /// </summary>
      private static XElement Field(String id, Int32 position)
      {
         return new XElement("DataFieldDefinition", new XAttribute("DataFieldDefID", id),
            new XElement("DataFieldPosition", position),
            new XElement("Units", "none"));
      }

      /// <summary>
      /// Positions 0 to 2 sit under derived wrappers, position 3 appears twice outside them, and
      /// position 9 lies past the four parts of the test line.
      /// </summary>
      private static readonly XElement MessageDef = new XElement("Message",
         new XElement("CalculatedDerivedDataFieldDef", Field("00000000-0000-0000-0000-000000000001", 0)),
         new XElement("CalculatedTWDirDerivedDataFieldDef", Field("00000000-0000-0000-0000-000000000002", 1)),
         new XElement("CalculatedTWSpeedDerivedDataFieldDef", Field("00000000-0000-0000-0000-000000000003", 2)),
         new XElement("OtherFieldDef", Field("00000000-0000-0000-0000-000000000004", 3)),
         Field("00000000-0000-0000-0000-000000000005", 3),
         new XElement("CalculatedDerivedDataFieldDef", Field("00000000-0000-0000-0000-000000000006", 9)));

      [Fact]
      public void Parse_TakesOnlyTrimmedFieldsUnderTheDerivedKinds()
      {
         var result = new DerivedParser(MessageDef).Parse(" 1.5 ,270 , 12,ignored");

         // A count of 3 shows that neither the position 3 part "ignored" nor the missing position
         // 9 produces an entry.
         Assert.Equal(3, result.Count);
         Assert.Equal("1.5", result[new Guid("00000000-0000-0000-0000-000000000001")]);
         Assert.Equal("270", result[new Guid("00000000-0000-0000-0000-000000000002")]);
         Assert.Equal("12", result[new Guid("00000000-0000-0000-0000-000000000003")]);
      }
   }
}
