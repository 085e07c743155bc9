/*
 * Wraps an array of Constraint objects for lookup by position or by Name, keeping the array it was
 * given rather than a copy. The integer getter returns null for any index that fails, such as -1
 * or Length, while the setter lets an out-of-range index throw. The string getter scans in order
 * and returns the first Constraint whose Name matches exactly, or null.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace ALRINO.Scheduler
{
	/// <summary>
	/// Indexes Constraint objects by number or name.
	/// </summary>
	public class ConstraintIndexer
	{
        private Constraint[] m_Constraints;

		public ConstraintIndexer(Constraint[] CArray)
		{
            m_Constraints = CArray;
		}

        public Constraint this[int Index]
        {
            get 
            {
                try
                {
                    return m_Constraints[Index];
                }
                catch
                {
                    return null;
                }
            }             
            set 
            { 
                m_Constraints[Index] = value;
            }
        }  

        public Constraint this[string Name]
        {
            get 
            { 
                for (int i = 0; i < m_Constraints.Length; i++)
                {
                    if (Name == m_Constraints[i].Name)
                    {
                        return m_Constraints[i];
                    }
                }

                return null;
            }   
        }  

        public Constraint[] Constraints
        {
            get { return m_Constraints; }
        }

        /// <summary>
        /// DispId -4 marks this as the enumerator member for COM clients, so they can iterate the
        /// constraints with For Each.
        /// </summary>
        [DispId(-4)]
        public IEnumerator GetEnumerator()
        {
            return m_Constraints.GetEnumerator();
        }

        public int Length
        {
            get
            {
                return m_Constraints.Length;
            }
        }
    }
}
