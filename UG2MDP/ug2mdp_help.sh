#!/bin/sh
# UG2MDP help, started by Help > Help and by the option dialog's Help button.
exec xmessage -center -title "UG2MDP Help" "UG2MDP translates UG part files (*.prt) into MDP, MDZ or SAT files.

Toolbar
  Add     adds part files to the list (they can also be dropped on it).
  Remove  removes the selected files; Delete clears the list and the log.
  Go      converts the files not yet converted; Stop ends the conversion.
  View    opens the log of each selected file.

Right-click > Output settings (or Option > Output) sets the save type,
ASCII or binary, the ACIS version and the output file or folder.
Double-click a file to rename its output.
Option > Conversion sets the conversion options of the selected files;
Save keeps them as a preset, and Preset applies a saved one.

File > Generate log, Display > Message and Display > Simple switch
the log file, the engine's messages and the progress window."
