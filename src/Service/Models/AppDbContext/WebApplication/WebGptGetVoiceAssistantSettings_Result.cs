/*
 * A flat data holder for one station's settings: enabled flag, voice type and language with their
 * names, service-alive flag, update time, type and SN.
 */
using System;


namespace Service.Models.AppDbContext
{
    public class WebGptGetVoiceAssistantSettings_Result
    {
        public Guid? StationID { get; set; }

        public string StationName { get; set; }

        public bool? IsEnabled { get; set; }

        public int? VoiceTypeID { get; set; }

        public string VoiceTypeName { get; set; }

        public int? LanguageID { get; set; }

        public string LanguageName { get; set; }

        /// <summary>
        /// A nullable bool, so null is distinct from false and callers must handle all three
        /// states.
        /// </summary>
        public bool? IsServiceAlive { get; set; }

        public DateTime? LastUpdated { get; set; }

        public int? TypeID { get; set; }

        public string TypeName { get; set; }

        public string SN { get; set; }

    }
}
