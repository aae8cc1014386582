/*
 * Checks SerialParser, which cuts fixed-width fields from a line using a zero-based inclusive
 * StartCharPosition and an exclusive EndCharPosition. It trims each field and leaves out any field
 * whose end lies past the line length.
 */
using System;
using System.Xml.Linq;
using SCS_Compactor_2;
using Xunit;

namespace SCS_Compactor_2.Tests
{
   public class SerialParserTests
   {
      private static readonly Guid Speed = new Guid("00000000-0000-0000-0000-000000000001");
      private static readonly Guid Heading = new Guid("00000000-0000-0000-0000-000000000002");

      /// <summary>
      /// Speed covers characters 3 to 7 and Heading covers 8 to 11, so the ranges touch without
      /// overlapping; Heading has no Units element.
      /// </summary>
      private static readonly XElement MessageDef = XElement.Parse(@"
<Message>
   <DataFieldDefinition DataFieldDefID=""00000000-0000-0000-0000-000000000001"">
      <StartCharPosition>3</StartCharPosition>
      <EndCharPosition>8</EndCharPosition>
      <Units>knots</Units>
   </DataFieldDefinition>
   <DataFieldDefinition DataFieldDefID=""00000000-0000-0000-0000-000000000002"">
      <StartCharPosition>8</StartCharPosition>
      <EndCharPosition>12</EndCharPosition>
   </DataFieldDefinition>
</Message>");

      [Fact]
      public void Parse_TakesZeroBasedRangeWithEndExclusiveAndTrims()
      {
         // Indices 3 to 7 give " 12.5", trimmed to "12.5", and indices 8 to 11 give "270 ",
         // trimmed to "270".
         var result = new SerialParser(MessageDef).Parse("SPD 12.5270 X");

         Assert.Equal("12.5", result[Speed]);
         Assert.Equal("270", result[Heading]);
      }

      [Fact]
      public void Parse_LeavesOutFieldWhenLineIsShorterThanEnd()
      {
         // This line has 11 characters, enough for Speed's end of 8 but one short of Heading's end
         // of 12.
         var result = new SerialParser(MessageDef).Parse("SPD 12.5270");

         Assert.Equal("12.5", result[Speed]);
         Assert.False(result.ContainsKey(Heading));
      }
   }
}
