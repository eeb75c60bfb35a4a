<ArraySet>
  <PhysicalArray GUID="5501-0002"/>
  <UserAttribute Name="Sample Type"><Value>Saliva</Value></UserAttribute>
</ArraySet>
