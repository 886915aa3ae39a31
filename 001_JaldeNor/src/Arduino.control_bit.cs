/*
 * Maps a board and a numbered output to the AVR instructions that drive that output's pin, and
 * returns them as text for the generated program. The board is chosen first, then, on the Mega
 * boards, the component kind, then the offset through a switch. Each case appends either a single
 * sbi or cbi, or a three-line lds, cbr or sbr, sts sequence. Nothing is kept between calls, so the
 * result depends only on the four arguments.
 */
using System;


namespace JaldeNor
{
    public partial class Arduino
    {
        /// <summary>
        /// Returns the assembly lines that set (nilai true) or clear the output numbered offset,
        /// counted from 1. Each line starts with code.CrLF, so the result begins with a line break.
        /// The result is empty when the board isn't listed, when offset is outside 1–8 on the Nano
        /// or 1–16 on the Mega boards, or when a Mega board gets an xVar_Komponen other than "R" or
        /// "B".
        /// </summary>
        public static string control_bit(Hardware xhardware,string xVar_Komponen, Int32 offset, bool nilai)
        {
			// ax collects the emitted text. Only one case body can run per call, so at most one
			// pin is driven.
			string ax = string.Empty; 
			// The Nano table ignores xVar_Komponen, and every output is driven directly: true sets
			// the bit.
			if (xhardware == Project.PLC_Nano_V5)
				switch (offset)
				{
					// Nano map: offsets 1–3 drive port B bits 5, 4 and 3; offsets 4–5 drive port D
					// bits 6 and 7; offsets 6–8 drive port B bits 0, 1 and 2. For example, offset
					// 4 with nilai false gives the single line cbi portd,6;.
					case 1:
						if (nilai)
							ax += code.CrLF+ "sbi portb,5;";
						else
							ax += code.CrLF+ "cbi portb,5;";
						break;
					case 2:
						if (nilai)
							ax += code.CrLF+ "sbi portb,4;";
						else
							ax += code.CrLF+ "cbi portb,4;";
						break;
					case 3:
						if (nilai)
							ax += code.CrLF+ "sbi portb,3;";
						else
							ax += code.CrLF+ "cbi portb,3;";
						break;
					case 4:
						if (nilai)
							ax += code.CrLF+ "sbi portd,6;";
						else
							ax += code.CrLF+ "cbi portd,6;";
						break;
					case 5:
						if (nilai)
							ax += code.CrLF+ "sbi portd,7;";
						else
							ax += code.CrLF+ "cbi portd,7;";
						break;
					case 6:
						if (nilai)
							ax += code.CrLF+ "sbi portb,0;";
						else
							ax += code.CrLF+ "cbi portb,0;";
						break;
					case 7:
						if (nilai)
							ax += code.CrLF+ "sbi portb,1;";
						else
							ax += code.CrLF+ "cbi portb,1;";
						break;
					// Offset 8 is the last Nano case. Offset 9 or higher falls out of the switch
					// and leaves ax empty.
					case 8:
						if (nilai)
							ax += code.CrLF+ "sbi portb,2;";
						else
							ax += code.CrLF+ "cbi portb,2;";
						break;
				}
			else if (xhardware == Project.PLC_Mega_V1 || xhardware == Project.PLC_Mega_V2||xhardware == Project.Mega_Slim_V1)
			{
				// The "R" and "B" tables emit the same lines for offsets 5–16. They differ only in
				// offsets 1–4.
				if (xVar_Komponen == "R")
				{
					// Offsets 1–6 of the "R" table drive port A bits 0 to 5 in order, so offset n
					// uses bit n−1. For example, offset 3 with nilai true gives sbi porta,2;.
					switch (offset) 
					{
						case 1:
							if (nilai)
								ax += code.CrLF + "sbi porta,0;";
							else
							    ax += code.CrLF + "cbi porta,0;";
							 break;
						 case 2:
							 if (nilai)
						          ax += code.CrLF+ "sbi porta,1;";
						   else
								  ax += code.CrLF + "cbi porta,1;";
						   break;
						case 3:
							if (nilai)
						  	       ax += code.CrLF+ "sbi porta,2;";
						       else
						       	   ax += code.CrLF + "cbi porta,2;";
								 break;
							case 4:		
								if (nilai)
						   		  		ax += code.CrLF+ "sbi porta,3;";
						         else
								 		ax += code.CrLF + "cbi porta,3;";
							 break;
						 case 5: //PLC_Mega_v1
							if (nilai)					  
								ax += code.CrLF+ "sbi porta,4;";
						      else
								  ax += code.CrLF + "cbi porta,4;";
						   break;
						 
						 case 6: //PLC_Mega_v1
						  	 if (nilai)
								ax += code.CrLF+ "sbi porta,5;";
						   else
							   ax += code.CrLF + "cbi porta,5;";						 
						   break;
						 
						 // On V1, V2 and Slim this offset stays a single sbi or cbi on port B bit
						 // 5. No read of ax1 is involved, so register contents are left as they
						 // were.
						 case 7: 
						  	 if (nilai)
						  	       ax += code.CrLF+ "sbi portb,5;";
							   else
								   ax += code.CrLF + "cbi portb,5;";						 
						   break;
						 
						 // Offset 8 drives port E bit 3 in every Mega table. It is the only port E
						 // pin the tables use.
						 case 8://PLC_Mega_v1
					   	 	  	 if (nilai)
						  	        	ax += code.CrLF+ "sbi porte,3;";
							else
							    	ax += code.CrLF + "cbi porte,3;";						 
						   break;
						 
						 // Offsets 9–16 map in order onto port C bits 0–7, so offset n drives bit
						 // n−9. For example, offset 12 with nilai true gives sbi portc,3;.
						 case 9: 	//PLC_Mega_v1
						 	  if (nilai)
						  	       ax += code.CrLF+ "sbi portc,0;";
							  else
								ax += code.CrLF + "cbi portc,0;";						 
						    break;
						 
						 case 10://PLC_Mega_v1
						   	  if (nilai)
						   		 ax += code.CrLF+ "sbi portc,1;";
							  else
								ax += code.CrLF + "cbi portc,1;";						 
						   break;
						 
						 case 11:	//PLC_Mega_v1
							if (nilai)
						   	 ax += code.CrLF+ "sbi portc,2;";
							 else
							 ax += code.CrLF + "cbi portc,2;";						 
						   break;
						 
						 case 12: //PLC_Mega_v1
						   	 if (nilai)
						   		ax += code.CrLF+ "sbi portc,3;";
							 else
						   		ax += code.CrLF + "cbi portc,3;";						 
						   break;
						 
						 case 13: 	//PLC_Mega_v1
						   	 if (nilai)
						  		ax += code.CrLF+ "sbi portc,4;";
							  else
								ax += code.CrLF + "cbi portc,4;";						 
						   break;
						 
						 case 14: 	//PLC_Mega_v1
						  	   if (nilai)
						   		ax += code.CrLF+ "sbi portc,5;";
							   else
								ax += code.CrLF + "cbi portc,5;";						 
						   break;
						 
						 case 15: //PLC_Mega_v1
						   	 if (nilai)
						   		ax+= code.CrLF+ "sbi portc,6;";
							 else
						    	ax += code.CrLF + "cbi portc,6;";						 
						   break;
						 
						 case 16://PLC_Mega_v1
						  	 if (nilai)
						    	ax += code.CrLF+ "sbi portc,7;";
							  else
							    ax += code.CrLF + "cbi portc,7;";						 
						   break;
					}					
				}
				// For "B", offsets 1–4 are inverted: nilai true clears the pin and false sets it.
				// Any new entry in this range must keep that inversion.
				if (xVar_Komponen == "B")
				{
					
				switch (offset) 
				{
						// Offset 1 with nilai true emits cbi portb,0;, so a true value leaves the
						// pin low and false leaves it high.
						case 1:
							if (nilai)
					   			ax += code.CrLF+ "cbi portb,0;"; //mega V1 dan V2 = PLC_Mega_v1
					        	else
					   			ax += code.CrLF+ "sbi portb,0;"; //mega V1 dan V2 = PLC_Mega_v1
							 break;
						 // Offsets 2–4 of "B" drive port G bits 4, 3 and 2 in that order, so a
						 // higher offset gets a lower bit and a smaller mask.
						 case 2:
						 	if (nilai)
						    	{
								// Port G is changed by read-modify-write through ax1 (lds, change,
								// sts), so ax1 is overwritten. The other bits of port G are
								// written back with the values read.
								ax += code.CrLF+ "lds ax1,portg;";
						  		// cbr and sbr take a bit mask, not a bit number as sbi and cbi do:
						  		// mask 16 = 1<<4, so this clears bit 4.
						  		ax += code.CrLF+ "cbr ax1,16;";
						  		ax += code.CrLF+ "sts portg,ax1;";
							}
					   		else //mega V1 dan V2
					   		{
								// The false branch uses sbr with the same mask 16, so false sets
								// bit 4 of port G. The other port G bits are written back as read.
								ax += code.CrLF+ "lds ax1,portg;";
						  		ax += code.CrLF+ "sbr ax1,16;";
						  		ax += code.CrLF+ "sts portg,ax1;";
							}
							 break;
						 case 3:
						 	   if (nilai)
						    	{
								ax += code.CrLF+ "lds ax1,portg;";
						  		// Mask 8 = 1<<3, which is bit 3 of port G.
						  		ax += code.CrLF+ "cbr ax1,8;";
						  		ax += code.CrLF+ "sts portg,ax1;";
							}
					   		else //mega V1 dan V2
					   		{
								ax+= code.CrLF+ "lds ax1,portg;";
						  		ax += code.CrLF+ "sbr ax1,8;";
						  		ax += code.CrLF+ "sts portg,ax1;";
							}
							 break;
						 case 4:
						 	if (nilai)
							{
								ax += code.CrLF+ "lds ax1,portg;";
						  		// Mask 4 = 1<<2, which is bit 2 of port G.
						  		ax += code.CrLF+ "cbr ax1,4;";
						  		ax += code.CrLF+ "sts portg,ax1;";   //mega V1 dan V2
							}
					   		else //mega V1 dan V2
					   		{
								ax += code.CrLF+ "lds ax1,portg;";
						  		ax += code.CrLF+ "sbr ax1,4;";
						  		ax += code.CrLF+ "sts portg,ax1;";    //mega V1 dan V2
							}
							 break;
						 // From offset 5 onward the "B" table drops the inversion: true sets the
						 // pin, the same as in "R".
						 case 5:
						 	 if (nilai)
						    		ax += code.CrLF+ "sbi porta,4;";
					   		 else //mega V1 dan V2
						    		ax += code.CrLF+ "cbi porta,4;";
						   break;
						 case 6:
							 if (nilai)
						   			ax += code.CrLF+ "sbi porta,5;";   //mega V1 dan V2
						   	else //mega V1 dan V2					   		
									ax += code.CrLF+ "cbi porta,5;";
							 
						   break;
						 // Offset 7 in "B" drives port B bit 5 on every Mega board, V3 included.
						 case 7:
						 	if (nilai)
						   		ax += code.CrLF+ "sbi portb,5;";  //mega V1 dan V2
						   	else //mega V1 dan V2					   		
						   		ax += code.CrLF+ "cbi portb,5;";
							
						   break;
						 case 8:
						 	if (nilai)
						    		ax += code.CrLF+ "sbi porte,3;";   //mega V1 dan V2
						   	else //mega V1 dan V2
						    		ax += code.CrLF+ "cbi porte,3;";
						   break;
						 case 9:
						 	if (nilai)
						   		ax += code.CrLF+ "sbi portc,0;";   //mega V1 dan V2
						   	else //mega V1 dan V2
						   		ax += code.CrLF+ "cbi portc,0;";
						   break;
						 case 10:
						 	if (nilai)
						   		ax += code.CrLF+ "sbi portc,1;";   //mega V1 dan V2
						   	else //mega V1 dan V2
						   		ax += code.CrLF+ "cbi portc,1;";
						   break;
						 case 11:
						   	if (nilai)
						   		ax += code.CrLF+ "sbi portc,2;";   //mega V1 dan V2
						  	 else //mega V1 dan V2
						     	ax += code.CrLF+ "cbi portc,2;";
						   break;
						 case 12:
						 	if (nilai)
						   		ax += code.CrLF+ "sbi portc,3;";   //mega V1 dan V2
						   	else //mega V1 dan V2
						   		ax += code.CrLF+ "cbi portc,3;";
						   break;
						 case 13:
						 	   if (nilai)
						   		ax += code.CrLF+ "sbi portc,4;";   //mega V1 dan V2
						   	else //mega V1 dan V2
						   		ax += code.CrLF+ "cbi portc,4;";
						   break;
						 case 14:
						 	   if (nilai)
						   		ax += code.CrLF+ "sbi portc,5;";   //mega V1 dan V2
						   	else //mega V1 dan V2
						     		ax += code.CrLF+ "cbi portc,5;";
						   break;
						 case 15:
						 	   if (nilai)
						     		ax += code.CrLF+ "sbi portc,6;";    //mega V1 dan V2
						   	else //mega V1 dan V2
						     		ax += code.CrLF+ "cbi portc,6;";
						   break;
						 case 16:
							if (nilai)
						    		ax += code.CrLF+ "sbi portc,7;";   //mega V1 dan V2
						   	else //mega V1 dan V2
						    		ax += code.CrLF+ "cbi portc,7;";
						   break;
					}	
				}
			}
			else if (xhardware == Project.PLC_Mega_V3)
			{
    				// Mega V3 emits the same lines as V1/V2 except for "R" offset 7, which drives
    				// port G bit 1 instead of port B bit 5.
    				if (xVar_Komponen == "R")
				{
					// The V3 "R" table repeats the V1/V2 "R" lines case by case, except offset 7.
					// A change to any other offset that is made in only one of the two tables
					// makes the boards behave differently.
					switch (offset) 
					{
						case 1:
							if (nilai)
								ax += code.CrLF+ "sbi porta,0;";
							else
							    ax += code.CrLF + "cbi porta,0;";
							 break;
						 case 2:
							 if (nilai)
						          ax += code.CrLF+ "sbi porta,1;";
						   else
								  ax += code.CrLF + "cbi porta,1;";
						   break;
						case 3:
							if (nilai)
						  	       ax += code.CrLF+ "sbi porta,2;";
						       else
						       	   ax += code.CrLF + "cbi porta,2;";
								 break;
							case 4:		
								if (nilai)
						   		  		ax += code.CrLF+ "sbi porta,3;";
						         else
								 		ax += code.CrLF + "cbi porta,3;";
							 break;
						 case 5: 
							if (nilai)					  
								ax += code.CrLF+ "sbi porta,4;";
						      else
								  ax += code.CrLF + "cbi porta,4;";
						   break;
						 
						 case 6: 
						  	 if (nilai)
								ax += code.CrLF+ "sbi porta,5;";
						   else
							   ax += code.CrLF + "cbi porta,5;";						 
						   break;
						 
						 case 7://mega V3_r_7
							// The load comes before the branch and the store after it, so both
							// values share one read-modify-write. Mask 2 = 1<<1, which is bit 1.
							ax+= code.CrLF+ "lds ax1,portg;";
							if (nilai)
							{
						  		ax+= code.CrLF+ "sbr ax1,2;";
							}
							else
							{
						  		// cbr with mask 2 clears bit 1, so false drives the pin low. This
						  		// matches the non-inverted sense of the other "R" outputs.
						  		ax+= code.CrLF+ "cbr ax1,2;";
							}
							ax+= code.CrLF+ "sts portg,ax1;";
						   break;
						 
						 case 8:
					   	 	  	 if (nilai)
						  	        	ax += code.CrLF+ "sbi porte,3;";
							else
							    	ax += code.CrLF + "cbi porte,3;";						 
						   break;
						 
						 case 9: 
						 	  if (nilai)
						  	       ax += code.CrLF+ "sbi portc,0;";
							  else
								ax += code.CrLF + "cbi portc,0;";						 
						    break;
						 
						 case 10:
						   	  if (nilai)
						   		 ax += code.CrLF+ "sbi portc,1;";
							  else
								ax += code.CrLF + "cbi portc,1;";						 
						   break;
						 
						 case 11:
							if (nilai)
						   	 ax += code.CrLF+ "sbi portc,2;";
							 else
							 ax += code.CrLF + "cbi portc,2;";						 
						   break;
						 
						 case 12: 
						   	 if (nilai)
						   		ax += code.CrLF+ "sbi portc,3;";
							 else
						   		ax += code.CrLF + "cbi portc,3;";						 
						   break;
						 
						 case 13: 	
						   	 if (nilai)
						  		ax += code.CrLF+ "sbi portc,4;";
							  else
								ax += code.CrLF + "cbi portc,4;";						 
						   break;
						 
						 case 14:
						  	   if (nilai)
						   		ax += code.CrLF+ "sbi portc,5;";
							   else
								ax += code.CrLF + "cbi portc,5;";						 
						   break;
						 
						 case 15: 
						   	 if (nilai)
						   		ax+= code.CrLF+ "sbi portc,6;";
							 else
						    	ax += code.CrLF + "cbi portc,6;";						 
						   break;
						 
						 case 16:
						  	 if (nilai)
						    	ax += code.CrLF+ "sbi portc,7;";
							  else
							    ax += code.CrLF + "cbi portc,7;";						 
						   break;
					}					
				}
				// This "B" table matches the V1/V2 "B" table line for line, including the port G
				// sequences through ax1 for offsets 2–4.
				if (xVar_Komponen == "B")
				{
					switch (offset)
					{
						// The same inversion as on V1/V2 holds here: for offsets 1–4, true clears
						// the pin.
						case 1:
							if (nilai)
								ax += code.CrLF + "cbi portb,0;";
							else
							ax += code.CrLF + "sbi portb,0;";
							break;
						case 2:
							if (nilai)
							{
								ax += code.CrLF + "lds ax1,portg;";
								ax += code.CrLF + "cbr ax1,16;";
								ax += code.CrLF + "sts portg,ax1;";
							}
							else
							{
								ax += code.CrLF + "lds ax1,portg;";
								ax += code.CrLF + "sbr ax1,16;";
								ax += code.CrLF + "sts portg,ax1;";
							}
							break;
						case 3:
							if (nilai)
							{
								ax += code.CrLF + "lds ax1,portg;";
								ax += code.CrLF + "cbr ax1,8;";
								ax += code.CrLF + "sts portg,ax1;";
							}
							else
							{
								ax += code.CrLF + "lds ax1,portg;";
								ax += code.CrLF + "sbr ax1,8;";
								ax += code.CrLF + "sts portg,ax1;";
							}
							break;
						case 4:
							if (nilai)
							{
								ax += code.CrLF + "lds ax1,portg;";
								ax += code.CrLF + "cbr ax1,4;";
								ax += code.CrLF + "sts portg,ax1;";
							}
							else
							{
								ax += code.CrLF + "lds ax1,portg;";
								ax += code.CrLF + "sbr ax1,4;";
								ax += code.CrLF + "sts portg,ax1;";
							}
							break;
						// Offsets 5–16 here match the V3 "R" offsets 5–16 except offset 7. "B"
						// offset 7 stays on port B bit 5, while V3 "R" offset 7 uses port G bit 1.
						case 5:
							if (nilai)
								ax += code.CrLF + "sbi porta,4;";
							else
								ax += code.CrLF + "cbi porta,4;";
							break;
						case 6:
							if (nilai)
								ax += code.CrLF + "sbi porta,5;";
							else
								ax += code.CrLF + "cbi porta,5;";

							break;
						case 7:
							if (nilai)
								ax += code.CrLF + "sbi portb,5;";
							else
								ax += code.CrLF + "cbi portb,5;";

							break;
						case 8:
							if (nilai)
								ax += code.CrLF + "sbi porte,3;";
							else
								ax += code.CrLF + "cbi porte,3;";
							break;
						case 9:
							if (nilai)
								ax += code.CrLF + "sbi portc,0;";
							else
								ax += code.CrLF + "cbi portc,0;";
							break;
						case 10:
							if (nilai)
								ax += code.CrLF + "sbi portc,1;";
							else
								ax += code.CrLF + "cbi portc,1;";
							break;
						case 11:
							if (nilai)
								ax += code.CrLF + "sbi portc,2;";
							else
								ax += code.CrLF + "cbi portc,2;";
							break;
						case 12:
							if (nilai)
								ax += code.CrLF + "sbi portc,3;";
							else
								ax += code.CrLF + "cbi portc,3;";
							break;
						case 13:
							if (nilai)
								ax += code.CrLF + "sbi portc,4;";
							else
								ax += code.CrLF + "cbi portc,4;";
							break;
						case 14:
							if (nilai)
								ax += code.CrLF + "sbi portc,5;";
							else
								ax += code.CrLF + "cbi portc,5;";
							break;
						case 15:
							if (nilai)
								ax += code.CrLF + "sbi portc,6;";
							else
								ax += code.CrLF + "cbi portc,6;";
							break;
						// Offset 16 is the highest any table accepts, so offset 17 on a Mega board
						// returns an empty string.
						case 16:
							if (nilai)
								ax += code.CrLF + "sbi portc,7;";
							else
								ax += code.CrLF + "cbi portc,7;";
							break;
					}
				}
			}
			// Input that matches no case gives an empty string rather than an exception, so
			// callers get no warning that nothing was emitted.
			return ax;
		}
    }
}
