/*
 * Loads one asset's details from a server procedure each time the view appears, and regroups them
 * into captioned segments for the bound form. DidAppear sends the asset id from the navigation
 * parameters and the current site's sim_u_row_id. On success it hands the returned sections to
 * MakeDataGroup, which rebuilds the list and raises change notices for it and for both visibility
 * flags.
 */
using System;
using System.Collections.Generic;
using ZenleLin.Core.ViewModels;
using ZenleLin.Core.Models;
using ZenleLin.Core.Elements;
using ZenleLin.Models.Meta;
using ZenleLin.Core.Services;

namespace EvteDex.WorkRequest.ViewModels.Assets
{
	public class AssetDetailsViewModel : QuaralinViewModel
	{
		List<SegmentedList<CVPItem>> _cvpItemList = new List<SegmentedList<CVPItem>>();

		public override async void DidAppear ()
		{
			base.DidAppear ();

			CVPResponse response = null;
			bool success = await PerformNetworkOperation(async delegate {
				response = await CaptionValuePair.Get(new CVPRequest(){
					ProcName = "SPA_HH_CVP_AssetDetails",
					Params = new List<CVPParam>(){
						{ new CVPParam { ParamName = "asset_id", ParamValue = this.AssetId, ParamType = "String" } },
						{ new CVPParam { ParamName = "sim_u_row_id", ParamValue = this.SiteId, ParamType = "String" } }
					}
				});
			}, null);

			// On failure the previous list and flags stay as they were and nothing is redrawn.
			if (success)
			{
				MakeDataGroup (response.Sections);
				Redraw();
			}
		}

		public string AssetId{
			get { return GetStringNavParam ("ASSET_ID"); }
		}

		public string SiteId{
			get { return ZenleLin.Core.Models.AppContext.Current.sim_u_row_id.ToString(); }
		}

		public List<SegmentedList<CVPItem>> CVPItemList{
			get { return _cvpItemList; }
		}

		/// <summary>
		/// Builds a new list instead of clearing the old one, so bindings see a new reference.
		/// There is one segment per section, in server order, and each segment keeps its items'
		/// order.
		/// </summary>
		public void MakeDataGroup(List<CVPSection> sections)
		{
			_cvpItemList = new List<SegmentedList<CVPItem>>();

			foreach(var section in sections)
			{
				SegmentedList<CVPItem> sl = new SegmentedList<CVPItem> () {
					Caption = section.SectionTitle
				};
				foreach(var i in section.Items)
				{
					sl.Items.Add (i);
				}
				_cvpItemList.Add (sl);
			}

			RaisePropertyChanged (() => CVPItemList);
			RaisePropertyChanged (() => ResultsVisible);
			RaisePropertyChanged (() => NoResultsVisible);
		}

		#region Bindings
		/// <summary>
		/// Counts segments, not items: two sections with 3 and 0 items give Count 2, so results
		/// show even though one segment is empty.
		/// </summary>
		public bool ResultsVisible{
			get{
				return (_cvpItemList != null && _cvpItemList.Count > 0);
			}
		}

		public bool NoResultsVisible{
			get{
				return (_cvpItemList == null || _cvpItemList.Count == 0);
			}
		}
		#endregion
	}
}
