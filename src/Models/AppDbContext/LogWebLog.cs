/*
 * Records one web request and its response, each as text and as JSON text, with a creation time
 * and an optional finish time, an optional login id, a required owner id, an exception flag and
 * the IP address.
 */
using System;

namespace Service.Models.AppDbContext;

public class LogWebLog
{
    public long Id { get; set; }

    public int? LoginId { get; set; }

    public string Request { get; set; }

    public string RequestJson { get; set; }

    public string Response { get; set; }

    public string ResponseJson { get; set; }

    public DateTime DateCreated { get; set; }

    public DateTime? DateFinish { get; set; }

    public Guid OwnerId { get; set; }

    public bool IsException { get; set; }

    public string IpAddress { get; set; }
}
