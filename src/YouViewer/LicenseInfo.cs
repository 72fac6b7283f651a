/*
 * A serializable holder for license data: user and company names, license and activation keys,
 * hardware id, expiration date and free-day count. It has no behavior of its own.
 */
using System;

namespace YouViewer {

    [Serializable]
    sealed class LicenseInfo {

        public LicenseInfo() { }

        public string UserName { get; set; }

        public string UserEmail { get; set; }

        public string LicenseKey { get; set; }

        public string HardwareId { get; set; }

        public string ActivationKey { get; set; }

        /// <summary>
        /// Holds DateTime.MinValue until it is assigned.
        /// </summary>
        public DateTime LicenseExpirationDate { get; set; }

        public int DaysFree { get; set; }

        public string CompanyName { get; set; }
    }
}
