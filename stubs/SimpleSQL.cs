// Stand-in for the SimpleSQL plug-in: only the column attributes that the save-game rows use.
// Each keeps what it is given.
using System;

namespace SimpleSQL
{
    public class PrimaryKeyAttribute : Attribute { }

    public class NotNullAttribute : Attribute { }

    public class DefaultAttribute : Attribute
    {
        public object Value;

        public DefaultAttribute(object value)
        {
            Value = value;
        }
    }
}
