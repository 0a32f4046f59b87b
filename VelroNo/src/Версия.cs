namespace VelroNo {
    using System;

    public class Версия
    {
        /// <summary>
        /// Always four slots. -1 marks a "*" part and is skipped by every comparison.
        /// </summary>
        private readonly int[] номераВерсии = new int[4];

        public Версия(string версияСтрокой)
        {
            string[] номераПодверсий = версияСтрокой.Split('.');
            // More than four dot-separated parts is rejected. Fewer parts are allowed.
            if (номераПодверсий.Length > 4)
            {
                throw new Exception(String.Format("Номер версии {0} имеет не верный формат", версияСтрокой));
            }
            for (int i = 0; i < 4; i++)
            {
                номераВерсии[i] = 0;
            }
            for (int i = 0; i < номераПодверсий.Length; i++)
            {
                try
                {
                    // Empty parts, as in "1..3", keep the 0 set above.
                    if (!String.IsNullOrEmpty(номераПодверсий[i]))
                    {
                        // Any parse failure, including a number too large for int, is rethrown as
                        // the single "digits only" message.
                        номераВерсии[i] = номераПодверсий[i] == "*" ? -1 : Int32.Parse(номераПодверсий[i]);
                    }
                }
                catch
                {
                    throw new Exception(String.Format("Номер версии {0} должен состоять только из цифр", версияСтрокой));
                }
            }
        }
        
        /// <summary>
        /// Both operands must be non-null. For example, "1.*.3" == "1.5.3" is true because position
        /// 1 is skipped, while "1.2" == "1.3" fails at position 1.
        /// </summary>
        public static bool operator ==(Версия а, Версия б)
        {
            for (int i = 0; i < 4; i++)
            {
                if (а.номераВерсии[i] != -1 && б.номераВерсии[i] != -1 && а.номераВерсии[i] != б.номераВерсии[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Ordering is decided by the first differing position where neither side is a wildcard, so
        /// "2.0" &gt; "1.9" is true at position 0. If no such position differs, the result is
        /// false, so wildcard-equal versions are neither greater nor smaller.
        /// </summary>
        public static bool operator >(Версия а, Версия б)
        {
            for (int i = 0; i < 4; i++)
            {
                if (а.номераВерсии[i] != -1 && б.номераВерсии[i] != -1 && а.номераВерсии[i] != б.номераВерсии[i])
                {
                    return а.номераВерсии[i] > б.номераВерсии[i];
                }
            }
            return false;
        }


        public static bool operator !=(Версия а, Версия б)
        {
            for (int i = 0; i < 4; i++)
            {
                if (а.номераВерсии[i] != -1 && б.номераВерсии[i] != -1 && а.номераВерсии[i] != б.номераВерсии[i])
                {
                    return true;
                }
            }
            return false;
        }

        public static bool operator <(Версия а, Версия б)
        {
            for (int i = 0; i < 4; i++)
            {
                if (а.номераВерсии[i] != -1 && б.номераВерсии[i] != -1 && а.номераВерсии[i] != б.номераВерсии[i])
                {
                    return а.номераВерсии[i] < б.номераВерсии[i];
                }
            }
            return false;
        }

        /// <summary>
        /// ReferenceEquals is used because the overloaded == would dereference null. Wildcards
        /// count as equal here too.
        /// </summary>
        public override bool Equals(object obj)
        {
            Версия версия = obj as Версия;
            return !ReferenceEquals(версия, null) && версия == this;
        }

        public override int GetHashCode()
        {
            // "*" равна любому номеру, поэтому равные версии могут различаться во всех разрядах
            return 0;
        }

        public override string ToString()
        {
            return разрядВСтроку(0) + "." + разрядВСтроку(1) + "." + разрядВСтроку(2) + "." + разрядВСтроку(3);
        }

        private string разрядВСтроку(int индекс)
        {
            if (номераВерсии[индекс] == -1)
                {
                    return "*";
                }
                else 
                {
                    return номераВерсии[индекс].ToString();
                }
        }
    }
}
