/*
 * Response shapes for an app version lookup: a result count plus a list of entries, each with a
 * version string and its release notes.
 */
using System;
using System.Collections.Generic;

namespace Shared.Common.ResponseEntity {
   [Serializable]
   public class GetAppVersionCode {
      public int ResultCount ;
      public List<GetAppVersionCodeOBJ> Results = new List<GetAppVersionCodeOBJ>();
   }

   [Serializable]
   public class GetAppVersionCodeOBJ {
      public string ReleaseNotes { get; set; }
      public string Version { get; set; }
   }
}
