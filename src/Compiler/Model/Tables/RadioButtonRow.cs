/*
 * One radio-button row: the button's order, position, size and texts. ToString writes these as
 * tab-separated fields in the fixed order Property, Order, Value, X, Y, Width, Height, Text, Help.
 */
namespace PelbeTor.Cli.Compiler.Model.Tables
{
	public class RadioButtonRow
	{
        public int Order { get; set; }

        public int X { get; set; }

        public int Y { get; set; }

        public int Width { get; set; }
        
        public int Height { get; set; }

        public string Help { get; set; } = string.Empty;

        public override string ToString()
        {
            return $"{Property}\t{Order}\t{Value}\t{X}\t{Y}\t{Width}\t{Height}\t{Text}\t{Help}";
        }
        public string Property { get; set; } = string.Empty;

        public string Value { get; set; } = string.Empty;

        public string Text { get; set; } = string.Empty;
    }
}
