#!/bin/sh
# MDP2UG help, started by Help > Help and by the option dialog's Help button.
exec xmessage -center -title "MDP2UG Help" "MDP2UG translates MDP and MDZ files into UG part or Parasolid files.

Toolbar
  Add     adds MDP files to the list (they can also be dropped on it).
  Remove  removes the selected files; Delete clears the list and the log.
  Go      converts the files not yet converted; Stop ends the conversion.
  View    opens the log of each selected file.

Right-click > Output settings (or Option > Output) sets the output format
and the output file or folder.
Double-click a file to rename its output.
Option > Conversion sets the conversion options of the selected files;
Save keeps them as a preset, and Preset applies a saved one.

File > Generate log, Display > Message and Display > Simple switch
the log file, the engine's messages and the progress window."
