/*
 * Parses a dotted version string of up to four parts into integers and compares two versions one
 * part at a time, from the leftmost part. A "*" part is stored as -1 and acts as a wildcard: every
 * comparison skips any position where either side holds -1, so "1.*" equals "1.5.2". Parts that
 * are missing or empty stay 0. Equals goes through the same wildcard-aware == operator.
 */
using System;

namespace PribeVia.БазовыеКлассы
{
    public class Версия
    {
        /// <summary>
        /// Always holds four slots. A slot of -1 means the wildcard.
        /// </summary>
        private int[] номераВерсии = new int[4];

        public Версия(string версияСтрокой)
        {
            string[] части = версияСтрокой.Split('.');

            // Fewer than four parts are accepted. For example, "2.1" fills slots 0 and 1 and
            // leaves slots 2 and 3 at 0.
            if (части.Length > 4)
            {
                throw new Exception(string.Format("Номер версии {0} имеет не верный формат", версияСтрокой));
            }

            //очистить значения
            for (int i = 0; i < 4; i++)
            {
                номераВерсии[i] = 0;
            }

            //присваивание значений
            for (int i = 0; i < части.Length; i++)
            {
                try
                {
                    // An empty part is left at 0 instead of being parsed, so "1..3" becomes
                    // 1.0.3.0.
                    if (!string.IsNullOrEmpty(части[i]))
                    {
                        номераВерсии[i] = части[i] == "*" ? -1 : int.Parse(части[i]);
                    }
                }
                catch
                {
                    // Any parse failure, including non-digit text or a number too large for int,
                    // is rethrown as a plain Exception that names the whole input string.
                    throw new Exception(string.Format("Номер версии {0} должен состоять только из цифр", версияСтрокой));
                }

            }
        }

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

        /// <summary>
        /// The first slot that differs and is not a wildcard on either side decides the result. If
        /// no compared slot differs, this returns true. For example, with "2.0" &gt;= "1.9", slot 0
        /// gives 2 &gt; 1, so the result is true at once.
        /// </summary>
        public static bool operator >=(Версия а, Версия б)
        {
            for (int i = 0; i < 4; i++)
            {
                if (а.номераВерсии[i] != -1 && б.номераВерсии[i] != -1)
                {
                    if (а.номераВерсии[i] > б.номераВерсии[i])
                    {
                        return true;
                    }
                    else
                    {
                        if (а.номераВерсии[i] < б.номераВерсии[i])
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Works like &gt;=, but returns false when no compared slot differs. For example, "1.*"
        /// &gt; "1.5" is false.
        /// </summary>
        public static bool operator >(Версия а, Версия б)
        {
            for (int i = 0; i < 4; i++)
            {
                if (а.номераВерсии[i] != -1 && б.номераВерсии[i] != -1)
                {
                    if (а.номераВерсии[i] > б.номераВерсии[i])
                    {
                        return true;
                    }
                    else
                    {
                        if (а.номераВерсии[i] < б.номераВерсии[i])
                        {
                            return false;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Mirror of &gt;=: the first differing non-wildcard slot decides, and true is returned
        /// when all compared slots are equal.
        /// </summary>
        public static bool operator <=(Версия а, Версия б)
        {
            for (int i = 0; i < 4; i++)
            {
                if (а.номераВерсии[i] != -1 && б.номераВерсии[i] != -1)
                {
                    if (а.номераВерсии[i] < б.номераВерсии[i])
                    {
                        return true;
                    }
                    else
                    {
                        if (а.номераВерсии[i] > б.номераВерсии[i])
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        public static bool operator <(Версия а, Версия б)
        {
            for (int i = 0; i < 4; i++)
            {
                if (а.номераВерсии[i] != -1 && б.номераВерсии[i] != -1)
                {
                    if (а.номераВерсии[i] < б.номераВерсии[i])
                    {
                        return true;
                    }
                    else
                    {
                        if (а.номераВерсии[i] > б.номераВерсии[i])
                        {
                            return false;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Converts a slot back to text and restores "*" for -1, so a wildcard survives the round
        /// trip through ToString.
        /// </summary>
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

        public override string ToString()
        {
            return разрядВСтроку(0) + "." + разрядВСтроку(1) + "." + разрядВСтроку(2) + "." + разрядВСтроку(3);
        }

        public override bool Equals(object obj)
        {
            // Returns false for null or for any object that is not a Версия. Otherwise it uses ==,
            // so wildcards count as matches here too.
            return obj is Версия && (obj as Версия) == this;
        }

        public override int GetHashCode()
        {
            // "*" equals any number in its place, so only a constant agrees with Equals.
            return 0;
        }
    }
}
