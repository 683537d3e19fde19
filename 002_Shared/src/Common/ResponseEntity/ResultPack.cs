/*
 * Generic result wrapper that pairs a count with an untyped Results payload.
 */
using System;

namespace Shared.Common.ResponseEntity {
    [Serializable]
    public class ResultPack {
       public int ResultCount { get; set; }
       public object Results { get; set; }
    }
}
