/*
 * Base ScriptableObject for state-machine actions: every state hook is an empty virtual for
 * subclasses to override, Instantiate clones the asset and binds the copy to its state, and two
 * reflection helpers scan the instance's AbstractParameter fields.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace elbeRo.Statemachine
{
	[AddComponentMenu("")]
	public class SerializedAction : ScriptableObject, IAction
	{
		[SerializeField]
		[HideInInspector]
		protected SerializedState parent;
		[SerializeField]
		[HideInInspector]
		protected bool enabled = true;
		
		/// <summary>
		/// Includes non-public fields, so private serialized parameters in subclasses are scanned
		/// too.
		/// </summary>
		private const BindingFlags parameterBindingFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		
		public bool Enabled
		{
			get
			{
				return enabled;
			}
			set
			{
				enabled = value;
			}
		}
		
		public SerializedState Parent
		{
			get
			{
				return parent;
			}
		}

		protected virtual void OnEnable()
		{
			// Keeps action assets out of the hierarchy view.
			hideFlags = HideFlags.HideInHierarchy;
		}

		public virtual UnityEngine.Object Instantiate(SerializedState parent)
		{
			SerializedAction action = UnityEngine.Object.Instantiate(this);
			// Only the copy gets the new parent; the original's parent is left as it was.
			action.parent = parent;
			return action;
		}

		public virtual void OnStateEnter()
		{}

		public virtual void OnStateExit()
		{}

		public virtual void OnStateUpdated()
		{}

		public virtual void OnStateFixedUpdated()
		{}

		public virtual void OnStateLateUpdated()
		{}

		public virtual void OnAnimatorIK(int layer)
		{}

		public virtual void CollectObjectsUsingParameters(IList<AbstractParameter> list)
		{
			FieldInfo[] fields = GetType().GetAllFields<AbstractParameter>(parameterBindingFlags);
			
			for(int i = 0, iMax = fields.Length; i < iMax; i++)
			{
				FieldInfo fieldInfo = fields[i];
				AbstractParameter parameter = fieldInfo.GetValue(this) as AbstractParameter;
				
				// Null fields are skipped, but duplicates are not, so one parameter held by two
				// fields is added twice.
				if(parameter != null)
				{
					list.Add(parameter);
				}
			}
		}

		public virtual bool IsUsingParameter(string name)
		{
			FieldInfo[] fields = GetType().GetAllFields<AbstractParameter>(parameterBindingFlags);
			
			for(int i = 0, iMax = fields.Length; i < iMax; i++)
			{
				FieldInfo fieldInfo = fields[i];
				AbstractParameter param = fieldInfo.GetValue(this) as AbstractParameter;
				
				// Ordinal, case-sensitive name match; returns on the first field whose linked
				// Parameter has that name.
				if(param != null && param.Parameter != null && param.Parameter.name.Equals(name))
				{
					return true;
				}
			}
			return false;
		}
	}
}
