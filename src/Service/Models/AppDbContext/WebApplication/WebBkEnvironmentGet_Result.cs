/*
 * Holds an ID, a color ID with its ColorHTML text, and Coordinates text.
 */
namespace Service.Models.AppDbContext
{
    public class WebBkEnvironmentGet_Result
    {
        public int? ID { get; set; }

        public int? ColorID { get; set; }

        public string ColorHTML { get; set; }

        public string Coordinates { get; set; }

    }
}
