/*
 * Subclasses the framework DisplayNameAttribute so it can be placed on fields, such as enum
 * values, as well as on properties.
 */
using System;

namespace AutoClick
{
    /// <summary>
    /// 表示名　列挙体の値（フィールド）にも付けられるDisplayName
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class DisplayNameAttribute : System.ComponentModel.DisplayNameAttribute
    {
        public DisplayNameAttribute(string displayName) : base(displayName)
        {
        }
    }
}
