/*
 * Receives a result set that holds a single nullable int, Version.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Service.Models.AppDbContext;

namespace Service.Models.AppDbContext {
    // webVersionGet
    public class WebVersionGet_Result {
        public int? Version { get; set; }
    }
}
