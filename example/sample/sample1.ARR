<ArraySet>
  <PhysicalArray GUID="5501-0001"/>
  <UserAttribute Name="Sample Type"><Value>Blood</Value></UserAttribute>
  <UserAttribute Name="Project"><Value>Pilot</Value><Value>Batch 1</Value></UserAttribute>
</ArraySet>
