namespace SysaBex
{
    // One unit of a category, as ReadXMLData reads it from ConvertData.xml. A value v in this
    // unit is lf*v + cf in the category's base unit.
    public class Unit
    {
        public string type;
        public string name;
        public string abbr;
        public string info;
        public double lf;
        public double cf;
    }
}
