/*
 * Holds the outcome of a licence check as plain settable state with no logic of its own: where the
 * licence came from, three status values, groups of on/off flags with their limits, hardware-lock
 * switches and a sorted list of licensee pairs. Whoever fills the record sets each value. Nothing
 * here compares a limit with its counter or checks that the values agree.
 */
using System;
using System.Collections;

namespace Cymevio.Analytics.Framework
{
    /// <summary>
    /// What the licence provider found: where the licence came from, its status, its limits and
    /// the licensee's information. A new record is NotChecked.
    /// </summary>
    internal class LicenseRecord
    {
        /// <summary>
        /// Created once with the record and never replaced, so the getter below always returns this
        /// same list and callers add pairs to it directly. SortedList orders keys with their
        /// default comparer. Add throws on a null or repeated key, and every key must be comparable
        /// with the others.
        /// </summary>
        private SortedList licenseInformation = new SortedList();

        internal LicenseLocation LicenseLocation { get; set; }
        internal LicenseStatus LicenseStatus { get; set; }
        internal LicenseStatus LicenseStatus_HDD { get; set; }
        internal LicenseStatus LicenseStatus_ExternalAssembly { get; set; }

        internal bool Custom_Enabled { get; set; }
        internal bool Executions_Enabled { get; set; }
        internal int Executions { get; set; }
        internal int Executions_Current { get; set; }
        internal bool ExpirationDate_Enabled { get; set; }
        internal DateTime ExpirationDate { get; set; }
        internal bool ExpirationDays_Enabled { get; set; }
        internal int ExpirationDays { get; set; }
        internal int ExpirationDays_Current { get; set; }
        internal bool GlobalTime_Enabled { get; set; }
        internal int GlobalTime { get; set; }
        internal int GlobalTime_Current { get; set; }
        internal bool Instances_Enabled { get; set; }
        internal int Instances { get; set; }
        internal bool Runtime_Enabled { get; set; }
        internal int Runtime { get; set; }
        internal bool RequireLicenseServerValidation { get; set; }
        internal string LicenseServer { get; set; }
        internal string HardwareID { get; set; }
        internal bool HardwareLock_Enabled { get; set; }
        internal bool HardwareLock_CPU { get; set; }
        internal bool HardwareLock_MAC { get; set; }
        internal bool HardwareLock_HDD { get; set; }
        internal bool HardwareLock_Mainboard { get; set; }
        internal bool HardwareLock_OS { get; set; }
        internal bool HardwareLock_BIOS { get; set; }
        internal int HardwareToleranceLevel { get; set; }
        internal bool TrialRestricted { get; set; }

        /// <summary>
        /// The licensee's own key and value pairs, sorted by key.
        /// </summary>
        internal SortedList LicenseInformation
        {
            get { return licenseInformation; }
        }
    }
}
