// Stand-in for Unity's Component, Transform, Behaviour, MonoBehaviour and WaitForSeconds.
// Messages (Awake, Start, Update, ...) are called by Engine; coroutines and invokes run in game time.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Component : Object
	{
		// Runtime state, never copied by Instantiate.
		internal bool awoken, started;
		internal readonly List<Engine.Routine> routines = new List<Engine.Routine>();
		internal readonly List<Engine.Repeat> repeats = new List<Engine.Repeat>();

		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		internal override bool Alive { get { return !destroyed && gameObject != null; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }

		public Vector3 localScale { get; set; } = Vector3.one;

		/// <summary>
		/// World position is the parent's position plus localPosition; Unity also applies the
		/// parent's rotation and scale.
		/// </summary>
		public Vector3 position
		{
			get { return ReferenceEquals(parentTransform, null) ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = ReferenceEquals(parentTransform, null) ? value : value - parentTransform.position; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			// Reparenting keeps localPosition, so the world position moves, whereas Unity's parent
			// setter keeps the world position.
			set
			{
				if (!ReferenceEquals(parentTransform, null)) parentTransform.children.Remove(this);
				parentTransform = value;
				if (!ReferenceEquals(value, null)) value.children.Add(this);
			}
		}
	}

	public class Behaviour : Component
	{
		[SerializeField] bool m_Enabled = true;

		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value) return;
				m_Enabled = value;
				if (awoken && gameObject.Live)
					Engine.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Any yield other than WaitForSeconds, including a started coroutine, waits only one
		/// frame, unlike Unity, which waits for that coroutine to end.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy)
			{
				Engine.Report("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			Engine.Routine started = new Engine.Routine { body = routine };
			routines.Add(started);
			Engine.Step(this, started);
			return new Coroutine();
		}

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo method = Engine.Method(GetType(), methodName);
			return StartCoroutine((IEnumerator)method.Invoke(this, null));
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			repeats.Add(new Engine.Repeat { method = methodName, due = Engine.time + time, rate = repeatRate });
		}
	}

	public sealed class Coroutine
	{
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[System.AttributeUsage(System.AttributeTargets.Field)]
	public sealed class SerializeField : System.Attribute
	{
	}

	[System.AttributeUsage(System.AttributeTargets.Field)]
	public sealed class HideInInspector : System.Attribute
	{
	}
}
