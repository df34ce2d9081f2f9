// Stand-in for the AjaxPro library (not served here): only the attribute CFactory's methods carry.
using System;

namespace AjaxPro
{
    /// <summary>Marks a method that AjaxPro would expose to page scripts; here only a marker.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class AjaxMethodAttribute : Attribute
    {
    }
}
