/*
 * Holds a risk assessment Uri together with its embed key and token.
 */
using System;
namespace SelnoTix.Foundation.BeldeZa.Interfaces
{
    public interface IRiskAssessmentUriResult
    {
        Uri Uri { get; set; }
        string Embed_key { get; set; }
        string Token { get; set; }
    }
}
