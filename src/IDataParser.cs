/*
 * Common contract for turning one raw line into values keyed by data-field ID.
 */
using System;
using System.Collections.Generic;

namespace SCS_Compactor_2
{
   public interface IDataParser
   {
      Dictionary<Guid, string> Parse(String lod);
   }
}
