/*
 * Plain data holder with two integer properties, Id and Название, each backed by its own private
 * field with no checks.
 */
namespace PribeVia
{
    /// <summary>
    /// Профиль.
    /// </summary>
    public class Профиль
    {
        private int id;
        /// <summary>
        /// Id.
        /// </summary>
        public int Id
        {
            get
            {
                return id;
            }
            // Any integer is accepted, including zero and negatives.
            set
            {
                id = value;
            }
        }
        private int название;
        /// <summary>
        /// Название.
        /// </summary>
        public int Название
        {
            get
            {
                return название;
            }
            set
            {
                название = value;
            }
        }
    }
}
