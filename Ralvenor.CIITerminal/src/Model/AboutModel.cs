/*
 * Holds a set of descriptive text values as bindable string properties, each backed by its own
 * private field. Every setter goes through the MvvmLight Set helper, so views bound to the model
 * are told when a value is assigned.
 */
using GalaSoft.MvvmLight;


namespace Ralvenor.CIITerminal.Model
{
	public class AboutModel : ObservableObject
	{
		private string _title;
		public string Title
		{
			get { return _title; }
			// The lambda supplies the property name for the change event; Set writes the field and
			// raises PropertyChanged only when the new value differs from the stored one, and each
			// setter below follows this pattern.
			set { Set(() => Title, ref _title, value); }
		}

		private string _company;
		public string Company
		{
			get { return _company; }
			set { Set(() => Company, ref _company, value); }
		}

		private string _product;
		public string Product
		{
			get { return _product; }
			set { Set(() => Product, ref _product, value); }
		}

		private string _description;
		public string Description
		{
			get { return _description; }
			set { Set(() => Description, ref _description, value); }
		}

		private string _version;
		public string Version
		{
			get { return _version; }
			set { Set(() => Version, ref _version, value); }
		}
		
		private string _registered;
		public string Registered
		{
			get { return _registered; }
			set { Set(() => Registered, ref _registered, value); }
		}

		private string _functionality;
		public string Functionality
		{
			get { return _functionality; }
			set { Set(() => Functionality, ref _functionality, value); }
		}

		private string _libraryVersion;
		public string LibraryVersion
		{
			get { return _libraryVersion; }
			set { Set(() => LibraryVersion, ref _libraryVersion, value); }
		}

		private string _copyright;
		public string Copyright
		{
			get { return _copyright; }
			set { Set(() => Copyright, ref _copyright, value); }
		}
	}
}
