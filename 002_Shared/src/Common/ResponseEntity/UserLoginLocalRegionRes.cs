/*
 * Response carrying a region name and its region server, both as strings.
 */
using System;

namespace Shared.Common.ResponseEntity {
    [Serializable]
    public class UserLoginLocalRegionRes {
        public string RegionName ;
        public string RegionServer;
    }
}
