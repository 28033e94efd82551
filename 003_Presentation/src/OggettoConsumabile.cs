/*
 * Plain data holder: the constructor copies its two strings and one int, in parameter order, into
 * the public settable properties Tipo, Nome and Numero.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Resources;

namespace Presentation
{
	public class OggettoConsumabile
	{
		#region PROPRIETA'
		public String Tipo { get; set; }
		public String Nome { get; set; }
		public int Numero { get; set; }
		#endregion

		#region CONSTRUCTOR
		public OggettoConsumabile(string Tipo, string Nome, int Numero)
		{
			this.Tipo = Tipo;
			this.Nome = Nome;
			this.Numero = Numero;
		}
		#endregion
	}
}
