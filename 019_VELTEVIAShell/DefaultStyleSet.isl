<?xml version="1.0" encoding="utf-8"?>
<!-- The program's style set: no roles are restyled. -->
<styleLibrary>
  <styleSets>
    <styleSet name="Default" />
  </styleSets>
</styleLibrary>
