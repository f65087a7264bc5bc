/*
 * Receives one row of a result set describing a vending unit: id, name, serial, type, library,
 * online state and the IsReaderOk to IsConveyorOk flags. Every value-type field is nullable.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Service.Models.AppDbContext;

namespace Service.Models.AppDbContext {
    // webVendingsGet
    public class WebVendingsGet_Result {
        public Guid? ID { get; set; }
        public string Name { get; set; }
        public DateTime? DateCreated { get; set; }
        public DateTime? LastUpdate { get; set; }
        /// <summary>
        /// IsOnline and the Is...Ok flags are bool?, so each has three states, and null is distinct
        /// from false.
        /// </summary>
        public bool? IsOnline { get; set; }
        public string SN { get; set; }
        public int? TypeID { get; set; }
        public string TypeName { get; set; }
        public Guid? LibraryID { get; set; }
        public bool? IsReaderOk { get; set; }
        public bool? IsCardReaderOk { get; set; }
        public bool? IsPrinterOk { get; set; }
        public bool? IsABISOk { get; set; }
        public bool? IsControllerOk { get; set; }
        public bool? IsConveyorOk { get; set; }
    }
}
