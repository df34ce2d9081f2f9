// Stand-in for the AjaxPro library: only the attribute CFactory's methods carry.
using System;

namespace AjaxPro { [AttributeUsage(AttributeTargets.Method)] public class AjaxMethodAttribute : Attribute { } }
