/*
 * Holds one zone id with its ADCVideoZoneType; the constructor sets both together.
 */
using UnityEngine;
public class ADCVideoZone {
		public ADCVideoZoneType zoneType;
		public string zoneId = string.Empty;

		public ADCVideoZone (string newZoneId, ADCVideoZoneType newVideoZoneType)
		{
				this.zoneId = newZoneId;
				this.zoneType = newVideoZoneType;
		}
}
