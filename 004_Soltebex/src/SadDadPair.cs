using System;

namespace Soltebex
{
	/// <summary>
	/// Пара значений САД и ДАД.
	/// </summary>
	[Serializable]
	public class SadDadPair
	{
		// САД.
		private int sad;
		// ДАД.
		private int dad;

		/// <summary>
		/// Конструктор пары с нулевыми значениями.
		/// </summary>
		public SadDadPair()
		{
		}

		/// <summary>
		/// Конструктор.
		/// </summary>
		/// <param name="sad">САД.</param>
		/// <param name="dad">ДАД.</param>
		public SadDadPair(int sad, int dad)
		{
			this.sad = sad;
			this.dad = dad;
		}

		/// <summary>
		/// САД.
		/// </summary>
		public int Sad
		{
			get { return this.sad; }
			set { this.sad = value; }
		}

		/// <summary>
		/// ДАД.
		/// </summary>
		public int Dad
		{
			get { return this.dad; }
			set { this.dad = value; }
		}
	}
}
