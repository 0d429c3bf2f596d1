/*
 * A PropertyAttribute holding a title, which the parameterless constructor leaves as an empty
 * string.
 */
using UnityEngine;


public class SeparatorAttribute : PropertyAttribute
{
    public readonly string title;
    
    public SeparatorAttribute()
    {
        this.title = string.Empty;
    }
    
    public SeparatorAttribute(string _title)
    {
        this.title = _title;
    }
}
