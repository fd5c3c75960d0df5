/*
 * Keeps a registry of ad units keyed by AdsID and routes calls to them. Init sets up the native
 * plugin, makes this object its listener, then creates, loads and registers each unit. Show, hide,
 * readiness and position calls, and the plugin callbacks, look the unit up by ID and forward to
 * it, doing nothing or returning SXAdsCode.Null when the ID is unknown. A remove-ads event
 * destroys and unregisters non-rewarded units.
 */
using System.Collections.Generic;
using SunX;
using UnityEngine;

namespace SXPluginSDK
{
	public class SXAdsManager : ISXADSListener
	{
		private SXADSPlugin m_SXADSPlugin;
		private Dictionary<string, SXAdsUnit> m_ADSUnits;
		public static string Remove_ADS = "RemoveADS";
		public static string RewardedVideoOver_ADS = "RewardedVideoOverADS";
		private static SXAdsManager _instance = null;
		private bool m_removeAds;
		/// <summary>
		/// Scratch slot that every TryGetValue lookup writes into; all methods share it, so it
		/// holds the unit looked up last.
		/// </summary>
		private SXAdsUnit m_SXAdsUnit;

		/// <summary>
		/// Created on first access, and only then does the constructor subscribe to the remove-ads
		/// event.
		/// </summary>
		public static SXAdsManager SP
		{
			get
			{
				if (_instance == null)
				{
					_instance = new SXAdsManager();
				}
				return _instance;
			}
		}

		public SXAdsManager()
		{
			m_ADSUnits = new Dictionary<string, SXAdsUnit>(4);
			SXEventManager.SP.AddEvent(Remove_ADS, _onRemoveADS, this);
		}

		public void Empty()
		{
		}

		public void Init(List<SXAdsUnit> list, string adsConfig, float scaleFactor)
		{
			SXPluginSDKMgr.InitADS(adsConfig, scaleFactor);
			SXPluginSDKMgr.ADSListener = this;
			SunX.Loom.Initialize();
			int count = list.Count;
			for (int i = 0; i < count; i++)
			{
				// Once ads are removed, only rewarded video units are created; a repeated AdsID
				// makes Dictionary.Add throw.
				if (list[i].IsRewardedVideoAds || !m_removeAds)
				{
					list[i].Create();
					list[i].Load();
					m_ADSUnits.Add(list[i].AdsID, list[i]);
				}
			}
		}

		public SXAdsCode ShowAds(string adsID)
		{
			if (!m_ADSUnits.TryGetValue(adsID, out m_SXAdsUnit))
			{
				return SXAdsCode.Null;
			}
			return m_SXAdsUnit.ShowAds();
		}

		public SXAdsCode ShowAds(string adsID, Vector2 pos, Camera camera)
		{
			if (!m_ADSUnits.TryGetValue(adsID, out m_SXAdsUnit))
			{
				return SXAdsCode.Null;
			}
			Vector2Int customBannerPosition = SXPluginSDKUtils.GetCustomBannerPosition(pos, camera);
			// The unit is shown first and then moved to the screen position converted from pos and
			// camera; the show result is returned either way.
			SXAdsCode result = m_SXAdsUnit.ShowAds();
			m_SXAdsUnit.ForceUpdatePosition(customBannerPosition.x, customBannerPosition.y);
			return result;
		}

		public void HideAds(string adsID)
		{
			if (m_ADSUnits.TryGetValue(adsID, out m_SXAdsUnit))
			{
				m_SXAdsUnit.HideAds();
			}
		}

		public bool AdsIsReady(string adsID)
		{
			return m_ADSUnits.TryGetValue(adsID, out m_SXAdsUnit) && m_SXAdsUnit.AdsIsReady();
		}

		public bool AdsIsPermission(string adsID)
		{
			return m_ADSUnits.TryGetValue(adsID, out m_SXAdsUnit) && m_SXAdsUnit.IsPermission();
		}

		public void ForceUpdatePosition(string adsID, int x, int y)
		{
			if (m_ADSUnits.TryGetValue(adsID, out m_SXAdsUnit))
			{
				m_SXAdsUnit.ForceUpdatePosition(x, y);
			}
		}

		private void _onRemoveADS(string tag, params object[] args)
		{
			m_removeAds = true;
			// Keys are copied to a list because entries are removed during the loop; units that
			// are SXRewardedvideoUnit stay registered.
			foreach (string adsID in new List<string>(m_ADSUnits.Keys))
			{
				SXAdsUnit unit = m_ADSUnits[adsID];
				if (!(unit is SXRewardedvideoUnit))
				{
					unit.Destory();
					m_ADSUnits.Remove(adsID);
				}
			}
		}

		public void onAdLoaded(string adsID)
		{
			if (m_ADSUnits.TryGetValue(adsID, out m_SXAdsUnit))
			{
				m_SXAdsUnit.onAdLoaded();
			}
		}

		public void onAdFailedToLoad(string adsID, string errorReason)
		{
			if (m_ADSUnits.TryGetValue(adsID, out m_SXAdsUnit))
			{
				m_SXAdsUnit.onAdFailedToLoad();
			}
		}

		public void onAdStarted(string adsID)
		{
			if (m_ADSUnits.TryGetValue(adsID, out m_SXAdsUnit))
			{
				m_SXAdsUnit.onAdStarted();
			}
		}

		public void onAdOpened(string adsID)
		{
			if (m_ADSUnits.TryGetValue(adsID, out m_SXAdsUnit))
			{
				m_SXAdsUnit.onAdOpened();
			}
		}

		public void onAdClosed(string adsID)
		{
			if (m_ADSUnits.TryGetValue(adsID, out m_SXAdsUnit))
			{
				m_SXAdsUnit.onAdClosed();
			}
		}

		public void onAdLeftApplication(string adsID)
		{
			if (m_ADSUnits.TryGetValue(adsID, out m_SXAdsUnit))
			{
				m_SXAdsUnit.onAdLeftApplication();
			}
		}

		public void onAdRewarded(string adsID, string type, float amount)
		{
			// The reward is handled on the main thread through Loom, which Init initializes; the
			// unit lookup happens when the queued delegate runs.
			Loom.QueueOnMainThread(delegate(object param)
			{
				if (m_ADSUnits.TryGetValue(adsID, out m_SXAdsUnit))
				{
					m_SXAdsUnit.onAdRewarded(type);
				}
			});
		}

		public void onAdCompleted(string adsID)
		{
			if (m_ADSUnits.TryGetValue(adsID, out m_SXAdsUnit))
			{
				m_SXAdsUnit.onAdCompleted();
			}
		}
	}
}
