using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
	[Serializable]
	public class MacroRuleCollection : IEnumerable<MacroRule>
	{
		#region Fields
		private Collection<MacroActionRule> actions		= new Collection<MacroActionRule>();
		private Collection<MacroConditionRule> conditions	= new Collection<MacroConditionRule>();
		private Collection<MacroRule> items			= new Collection<MacroRule>();
		#endregion

		#region Constructors
		public MacroRuleCollection()
		{
		}
		#endregion

		#region IEnumerable<MacroRule> Members
		public IEnumerator<MacroRule> GetEnumerator()
		{
			return items.GetEnumerator();
		}
		#endregion

		#region IEnumerable Members
		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
		#endregion

		#region PublicProperties
		/// <summary>
		/// Read-only wrappers over the live lists: callers see later changes but cannot bypass the
		/// ordering rules.
		/// </summary>
		public IList<MacroActionRule> Actions
		{
			get
			{
				return new ReadOnlyCollection<MacroActionRule>( actions );
			}
		}

		public IList<MacroConditionRule> Conditions
		{
			get
			{
				return new ReadOnlyCollection<MacroConditionRule>( conditions );
			}
		}

		public MacroRule this[ int index ]
		{
			get
			{
				return items[ index ];
			}
		}
		#endregion

		#region PublicMethods
		public void Add(MacroRule item)
		{
			InsertItem(
				items.Count,
				item );
		}

		/// <summary>
		/// Returns the new index, or the same index when the rule is the last condition or the last
		/// rule overall, since a rule never crosses from one group to the other.
		/// </summary>
		public int MoveDown(int index)
		{
			int newIndex = -1;

			if( ( index < 0 )
			||  ( index > items.Count - 1 ) )
			{
				throw new ArgumentOutOfRangeException( "index", index, "Argument out of range." );
			}

			// Cannot move down if it is at the end of conditions
			if( index == conditions.Count - 1 )
			{
				// With no conditions this is -1, which the range check already rejects.
				newIndex = index;
			}
				// Cannot move down if it is the at the end of the collection in general
			else if( index == items.Count - 1 )
			{
				newIndex = index;
			}
			else
			{
				// Remove then insert at index + 1 swaps with the next rule of the same group and
				// renumbers both Orders.
				MacroRule tempRule = items[ index  ];
				RemoveItem( index );
				InsertItem( index + 1,
					tempRule );
				newIndex = index + 1;
			}

			return newIndex;
		}

		/// <summary>
		/// Returns the new index, or the same index at position 0 or at the first action, so an
		/// action never moves above a condition.
		/// </summary>
		public int MoveUp(int index)
		{
			int newIndex = -1;

			if( ( index < 0 )
			||  ( index > items.Count - 1 ) )
			{
				throw new ArgumentOutOfRangeException( "index", index, "Argument out of range." );
			}

			// Cannot move up if it is the beginning of the collection
			if( index == 0 )
			{
				newIndex = index;
			}
				// Cannot move up the index is the begining of actions
			else if( index == conditions.Count )
			{
				newIndex = index;
			}
			else
			{
				MacroRule tempRule = items[ index ];
				RemoveItem( index );
				InsertItem( index - 1,
					tempRule );
				newIndex = index - 1;
			}

			return newIndex;
		}

		public void RemoveAt(int index)
		{
			RemoveItem( index );
		}
		#endregion

		#region ProtectedMethods
		protected void ClearItems()
		{
			conditions.Clear();
			actions.Clear();
			items.Clear();
		}

		/// <summary>
		/// Keeps items laid out as all conditions then all actions, and each group's Order as its
		/// 1-based position. A condition index is clamped to at most conditions.Count; an action
		/// index is raised to at least conditions.Count. With 2 conditions, adding an action at
		/// index 0 places it at index 2 with Order 1.
		/// </summary>
		protected void InsertItem(int index,
			MacroRule item )
		{
			// Handle inserting a condition
			if( item is MacroConditionRule )
			{
				// If the index is larger than the number of conditions
				// there are set the index to be the number of conditions
				if( index > conditions.Count )
				{
					index = conditions.Count;
				}

				// Set the order
				item.Order = index + 1;

				// Insert the item
				conditions.Insert( index,
					(MacroConditionRule)item );

				// Re-do all of the orders
				for( int i = index; i < conditions.Count; i++ )
				{
					conditions[ i ].Order = i + 1;
				}

			}
				// Handle inserting an action
			else
			{
				// If the index is smaller than the number of conditions
				// then set the index equal to the count of conditions
				if( index < conditions.Count )
				{
					// Without this clamp an action could land among the conditions in items while
					// actions gets a negative index.
					index = conditions.Count;
				}

				// Determine the normalized index
				int normalizedIndex = index - conditions.Count;

				// Set the order
				item.Order = normalizedIndex + 1;

				// Insert the item
				actions.Insert( normalizedIndex,
					(MacroActionRule)item );

				// Re-do all of the orders
				for( int i = normalizedIndex; i < actions.Count; i++ )
				{
					actions[ i ].Order = i + 1;
				}
			}

			// Always insert it into the items
			items.Insert( index,
				item );
		}


		/// <summary>
		/// The index is into items: below conditions.Count it names a condition, otherwise the
		/// action at index minus conditions.Count. Group lists must be updated before items so both
		/// agree.
		/// </summary>
		protected void RemoveItem(int index)
		{
			// Handle removing a condition
			if( index < conditions.Count )
			{
				conditions.RemoveAt( index );

				// Re-do all of the orders
				for( int i = index; i < conditions.Count; i++ )
				{
					conditions[ i ].Order = i + 1;
				}
			}
				// Handle removing an action
			else
			{
				// Determine the normalized index
				int normalizedIndex = index - conditions.Count;

				actions.RemoveAt( normalizedIndex );

				// Re-do all of the orders
				for( int i = normalizedIndex; i < actions.Count; i++ )
				{
					actions[ i ].Order = i + 1;
				}
			}

			items.RemoveAt( index );
		}

		protected void SetItem(int index,
			MacroRule item )
		{
			RemoveItem( index );
			InsertItem( index,
				item );
		}
		#endregion

		#region ICloneable methods
		/// <summary>
		/// Performs a copy of all items in this collection to a new
		/// MacroRuleCollection.
		/// </summary>
		/// <returns>New MacroRuleCollection.</returns>
		public object Clone()
		{
			MacroRuleCollection newrules = new MacroRuleCollection();

			// Adding clones in items order rebuilds the same condition/action layout and Orders.
			foreach( MacroRule rule in items )
			{
				// Assumes rule.Clone returns a MacroRule; a different type throws
				// InvalidCastException.
				newrules.Add( (MacroRule)rule.Clone() );
			}

			return newrules;
		}
		#endregion

		public override string ToString()
		{
			string[] ruleStrings = ToStrings();

			return string.Join( Environment.NewLine, ruleStrings );
		}

		public string[] ToStrings()
		{
			Collection<string> strings = new Collection<string>();

			foreach( MacroRule rule in items )
			{
				strings.Add( rule.ToString() );
			}

			return strings.ToArray();
		}
	}
}
