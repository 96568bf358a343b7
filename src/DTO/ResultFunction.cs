/*
 * A plain pair of an int id and a message text, returned by several gateway calls.
 */
namespace QLVB.DTO
{
    public class ResultFunction
    {
        public int id { get; set; }
        public string message { get; set; }
    }
}
